namespace ElteLix.Mps.Client.Mfp.Obrefen.ConvAuth
{
    /// <summary>The values the ConvAuth service exchanges with the device.</summary>
    public static class Enum
    {
        /// <summary>The id of a field the device prompts for (LastFieldID of the next ValidateAndContinue).</summary>
        public sealed class FieldID
        {
            public static readonly FieldID USERNAME = new FieldID("userid");
            public static readonly FieldID PASSWORD = new FieldID("password");

            private FieldID(string name)
            {
                Name = name;
            }

            public string Name { get; }
        }
    }
}
