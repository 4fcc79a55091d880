/*
 * Holds one process-wide, lazily created RequestCreateHelper with shared, settable state: a
 * progress stage, a PinMap list, an execute flag and an entity lookup. Reset returns the stage,
 * list and flag to a starting point. ChangeGridValue is a standalone number helper.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.Request;
// using CircuitDesignPackage.Entity.Static; (no file declares this namespace)
using CommPackage;
using ZenbeNex;
using Lemonade.Mathmatics;
// using NetDataPkgClient; (no file declares this namespace)
using NLog;
using System.Collections.Generic;

namespace CircuitDesignPackage
{
    public class RequestCreateHelper
    {
        private static RequestCreateHelper instance;
        private int progressStage;
        private List<PinMap> usePinRequest;
        private bool execute = false;
        private Dictionary<string, ICircuitEntity> dicEntity;

        private RequestCreateHelper() { }

        public static RequestCreateHelper Instance
        {
            get
            {
                // Checked twice, outside and inside the lock, so the lock is taken only while no
                // instance exists and two threads can't both create one.
                if (instance == null)
                {
                    lock (lockObject)
                    {
                        if (instance == null) instance = new RequestCreateHelper();
                    }
                }
                return instance;
            }
        }

        private static readonly object lockObject = new object();
        public int ProgressStage
        {
            get { return progressStage; }
            set { progressStage = value; }
        }

        public List<PinMap> UsePinRequest
        {
            get { return usePinRequest; }
            set { usePinRequest = value; }
        }

        public bool Execute
        {
            get { return execute; }
            set { execute = value; }
        }

        // key = entityOID or unitOID
        public Dictionary<string, ICircuitEntity> DicEntity
        {
            get { return dicEntity; }
            set { dicEntity = value; }
        }

        /// <summary>
        /// DicEntity is left as it was; only the stage, the pin list and the execute flag are
        /// reset.
        /// </summary>
        public void Reset()
        {
            ProgressStage = 0;
            usePinRequest = new List<PinMap>();
            execute = true;
        }

        /// <summary>
        /// Returns the largest even number not above _val. For example, 7 gives 6, 8 gives 8, and
        /// -3 gives -4, because -3 % 2 is -1 in C#.
        /// </summary>
        public int ChangeGridValue(int _val)
        {
            while (true)
            {
                if (_val % 2 == 0)
                    return _val;
                _val--;
            }
        }

    }
}
