using System.Linq;
using System.IO;

namespace Mps.Client.Mfp.Service.Commons.Helpers
{
    ///<summary> Helper class with functions useful for dealing with directories</summary>
    public static class DirectoryHelper
    {
        /// <summary>
        /// Function to find a folder in a given tree, (or the current execution folders tree) where a
        /// parent folder name includes a specified sub string
        /// </summary>
        /// <param name="folderName">Name of folder to search for</param>
        /// <param name="parentFolderSubStringMustContain">substring to be found in processing folder </param>
        /// <returns>empty string if nothing is found else the specified folder's full path </returns>
        public static string FindFolderPath(string folderName, string parentFolderSubStringMustContain = null)
        {
            // Will not fall over, but return empty string if folderName is not found

            string rtnString = string.Empty;
            // The search starts from the process's current directory, so the result depends on
            // where the host was launched, not where the assembly lives.
            DirectoryInfo folder = new DirectoryInfo(System.Environment.CurrentDirectory);

            bool found = false;
            // Each pass searches the whole subtree of the current folder, then moves one level up;
            // the loop ends at the filesystem root, where Parent is null.
            while (!found && folder != null)
            {
                // The folderName is used as a search pattern, so wildcard characters in it widen
                // the match.
                DirectoryInfo[] possibleFolders;
                try
                {
                    possibleFolders = folder.GetDirectories(folderName, SearchOption.AllDirectories);
                }
                catch (System.UnauthorizedAccessException)
                {
                    possibleFolders = new DirectoryInfo[0];
                }

                // if there are options, check if they meet the extra criteria
                if (possibleFolders.Any())
                {
                    foreach (var pFolder in possibleFolders)
                    {
                        // A plain substring check on the full path, case-sensitive, so it can
                        // match an ancestor folder's name as well as the leaf.
                        if (pFolder.FullName.Contains(folderName))
                        {
                            // When a filter substring is given, candidates whose full path lacks
                            // it are skipped and the search continues upward.
                            if (parentFolderSubStringMustContain != null && !pFolder.FullName.Contains(parentFolderSubStringMustContain))
                                continue;

                            found = true;
                            rtnString = pFolder.FullName;
                            break;
                        }
                    }
                }

                // Moving to the parent re-searches the subtree already covered, so the same
                // folders can be visited again on each level.
                folder = folder.Parent;
            }

            // Returns an empty string, never null, when no match is found up to the root.
            return rtnString;
        }
    }
}
