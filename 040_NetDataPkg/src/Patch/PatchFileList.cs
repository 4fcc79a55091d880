/*
 * Index of patch files: PatchFiles maps a patch file id to its number. The Last fields hold the
 * most recent patch id, its number and the parts of the version name.
 */
using System.Collections.Generic;
using MongoRepository;

namespace NetDataPkg.Patch
{
    public class PatchFileList : IEntity
    {
        public PatchFileList()
        {
            Id = System.Guid.NewGuid().ToString();
            LastPatchFileId = "";
            LastVersionName = "";
            LastPatchFileNumber = 0;
            LastMajorVersionNumber = 0;
            // A new list starts at major 0, minor 9, small 0, with optional suffix "a".
            LastMinorVersionNumber = 9;
            LastSmallVersionNumber = 0;
            OptionalVersionNumber = "a";
            PatchFiles = new Dictionary<string, int>();
        }

        public string Id { get; set; }
        public string LastVersionName { get; set; }
        public string LastPatchFileId { get; set; }
        public int LastPatchFileNumber { get; set; }
        public int LastMajorVersionNumber { get; set; }
        public int LastMinorVersionNumber { get; set; }
        public int LastSmallVersionNumber { get; set; }
        public string OptionalVersionNumber { get; set; }
        public Dictionary<string, int> PatchFiles { get; set; }
        /// <summary>
        /// Computed on every read by scanning PatchFiles. It returns the largest number, or 0 when
        /// the map is empty or holds only values of 0 or below; for example, values {3, 7, 5} give
        /// 7.
        /// </summary>
        public int MaxPatchFileNumber
        {
            get
            {
                int max_number = 0;

                foreach (int n in PatchFiles.Values)
                {
                    if (n > max_number)
                        max_number = n;
                }

                return max_number;
            }
        }
    }
}
