/*
 * Declares two data holders. SameInfo pairs an identity with a message, both starting empty.
 * LinkInfo keeps a library ID and a set of linked IDs, stored as dictionary keys with empty string
 * values.
 */
using System;
using System.Collections.Generic;

namespace CircuitDesignPackage.Library
{
    public class SameInfo 
    {
        private string _identity;
        public string Identity
        {
            get { return _identity; }
            set { _identity = value; }
        }

        private string _sameMsg;
        public string SameMsg
        {
            get { return _sameMsg; }
            set { _sameMsg = value; }
        }
        public SameInfo()
        {
            Identity = string.Empty;
            SameMsg = string.Empty;
        }
    }

    public class LinkInfo
    {
        private string _libraryID;
        public string LibraryId
        {
            get { return _libraryID; }
            set { _libraryID = value; }
        }

        private Dictionary<string, string> _linkData;
        public Dictionary<string, string> LinkDatas
        {
            get { return _linkData; }
            set { _linkData = value; }
        }
        public LinkInfo()
        {
            LibraryId = string.Empty;
            LinkDatas = new Dictionary<string, string>();
        }
        public void AddLinkDatas(List<string> ids)
        {
            // A null or empty list is a no-op.
            if (ids == null) return;
            if (ids.Count == 0) return;
            foreach (string id in ids) AddLinkData(id);
        }
        public void AddLinkData(string id)
        {
            // Null or empty IDs are skipped, and a repeated ID is ignored, which keeps
            // Dictionary.Add from throwing. Example: adding ["A", "", "A", "B"] leaves exactly the
            // keys A and B.
            if (String.IsNullOrEmpty(id)) return;
            if (LinkDatas.ContainsKey(id)) return;
            LinkDatas.Add(id, string.Empty);
        }
    }
}
