/*
 * A background I/O job: Work has the signature of a BackgroundWorker DoWork handler, and the job
 * adds rollback, a completion step, progress counts and status.
 */
using System.ComponentModel;

namespace CircuitDesignPackage.IO {
    public interface IDataIO {
        void Work(object sender, DoWorkEventArgs e);
        bool Rollback();
        /// <summary>
        /// Typed object because the fault may be either an exception or a string; callers check the
        /// type.
        /// </summary>
        object RollbackFault { get; } // exception or string

        void AfterCompleteWork();

        int Totals { get; }
        int WorkingNumber { get; }
        IOStatus Status { get; }
    }
}
