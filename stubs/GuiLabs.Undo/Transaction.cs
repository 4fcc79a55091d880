// Stand-in for GuiLabs.Undo (not the real library): Transaction, which groups recorded actions into one undo step, written from the calls this project makes.
using System;

namespace GuiLabs.Undo
{
    /// <summary>
    /// <c>using (Transaction.Create(actionManager)) { ... }</c>: every action recorded in the
    /// block is executed at once and, when the outermost transaction is disposed, the lot
    /// is recorded as one MultiAction undo step. Nested transactions join their outer one.
    /// </summary>
    public class Transaction : IDisposable
    {
        private readonly ActionManager _manager;
        private bool _disposed;

        internal Transaction(ActionManager manager)
        {
            _manager = manager;
            Actions = new MultiAction();
        }

        internal MultiAction Actions { get; private set; }

        public static Transaction Create(ActionManager actionManager)
        {
            if (actionManager == null)
                throw new ArgumentNullException("actionManager");
            return actionManager.CreateTransaction();
        }

        public void Dispose()
        {
            if (_disposed)
                return;
            _disposed = true;
            _manager.CommitTransaction(this);
        }
    }
}
