/*
 * Splits a string into consecutive pieces of segmentSize characters, the last piece holding any
 * remainder.
 */
namespace ElteLix.Mps.Client.Mfp.Hp.Authentication.Services.AuthenticationService.Implementation
{
    using System.Collections.Generic;

    public static class SplitStringByLength
    {
        public static string[] SplitByLength(this string inputString, int segmentSize)
        {
            var strings = new List<string>();

            // E.g. length 7, size 3: count 2 gives two 3-character pieces, then a 1-character
            // remainder; an empty string gives an empty array, and size 0 throws on division.
            int count = inputString.Length / segmentSize;

            for (int i = 0; i < count; i++)
            {
                strings.Add(inputString.Substring(i * segmentSize, segmentSize));
            }

            if (inputString.Length % segmentSize != 0)
            {
                strings.Add(inputString.Substring(count * segmentSize, inputString.Length - (count * segmentSize)));
            }

            return strings.ToArray();
        }
    }
}
