/*
 * Keeps the stored list of patch files and the latest version numbers as one repository entity.
 * The constructor gives it a fresh GUID string as Id and starts the version at major 0, minor 9,
 * small 0 with the letter "a". PatchFiles maps a string key to a patch number.
 */
using MongoDB.Bson.Serialization.Attributes;
using MongoRepository;
using System;
using System.Collections.Generic;

namespace NetDataPkg.Patch
{
    /// <summary>
    /// DB에 저장된 패치파일 리스트
    /// </summary>
    public class PatchFileList : IEntity, IEntity<string>
    {
        public PatchFileList()
        {
            Id = Guid.NewGuid().ToString();
            LastPatchFileId = "";
            LastVersionName = "";
            LastPatchFileNumber = 0;
            LastMajorVersionNumber = 0;
            LastMinorVersionNumber = 9;
            LastSmallVersionNumber = 0;
            OptionalVersionNumber = "a";

            PatchFiles = new Dictionary<string, int>();
        }
        public string Id { get; set; }
        public string LastVersionName { get; set; }
        public string LastPatchFileId { get; set; }
        public int LastPatchFileNumber { get; set; }
        /// <summary>
        /// 주버전넘버
        /// </summary>
        public int LastMajorVersionNumber { get; set; }
        /// <summary>
        /// 보조버전넘버
        /// </summary>
        public int LastMinorVersionNumber { get; set; }
        /// <summary>
        /// 잡버전넘버
        /// </summary>
        public int LastSmallVersionNumber { get; set; }
        /// <summary>
        /// 알파벳
        /// </summary>
        public string OptionalVersionNumber { get; set; }

        /// <summary>
        /// 패치 파일 저장 및 버전정보
        /// </summary>
        public Dictionary<string, int> PatchFiles { get; set; }

        /// <summary>
        /// Linear scan of the dictionary values starting from 0, so an empty dictionary, or one
        /// holding only negative numbers, gives 0. With values 3, 7 and 5 it returns 7. It is
        /// computed on every read and does not depend on LastPatchFileNumber.
        /// </summary>
        public int MaxPatchFileNumber
        {
            get
            {
                int max = 0;
                foreach (int i in PatchFiles.Values)
                {
                    if (i > max) max = i;
                }
                return max;
            }
        }
    }
}
