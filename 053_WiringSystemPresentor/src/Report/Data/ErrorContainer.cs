/*
 * Collects error messages by checker type. The constructor creates one empty list for each
 * CheckerType value, and AddError appends a key-and-message entry to the matching list.
 */
using System;
using System.Collections.Generic;

namespace WiringSystem.Presentor.Report.Data
{
    public class ErrorInfo
    {
        public string _key { get; set; }
        public string _errMsg { get; set; }
        



        public ErrorInfo(string k, string eMsg)
        {
            _key = k;
            _errMsg = eMsg;
        }
    }

    
     public class ErrorContainer
    {
        public Dictionary<CheckerType, List<ErrorInfo>> _Errors { get; set;}
         public ErrorContainer()
         {
             _Errors = new Dictionary<CheckerType, List<ErrorInfo>>();
             // If two enum names share one underlying value, GetValues yields that value twice and
             // Add throws ArgumentException.
             foreach (CheckerType c in Enum.GetValues(typeof(CheckerType)))
             {
                _Errors.Add(c, new List<ErrorInfo>());
             }
             
         }

         /// <summary>
         /// The constructor added every defined CheckerType, so the lookup always finds a list. A
         /// cast value outside the enum throws KeyNotFoundException. The method returns true
         /// whenever it returns.
         /// </summary>
         public bool AddError(CheckerType ct, string key, string msg)
         {
             _Errors[ct].Add(new ErrorInfo(key, msg));

             return true;
         }
    }
}
