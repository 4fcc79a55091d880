// Stand-in for GuiLabs.Undo (not the real library): ActionManager, the undo/redo history, written from the calls this project makes.
using System;
using System.Collections.Generic;

namespace GuiLabs.Undo
{
    /// <summary>
    /// Keeps the undo and redo history of a document.
    /// RecordAction executes the action and records it as one undo step; inside an open
    /// transaction the executed actions are gathered and recorded as one MultiAction when
    /// the outermost transaction is disposed. An action recorded while another action of
    /// this manager is executing, being undone or redone is only executed: it is part of
    /// that action, whose own Execute/UnExecute repeats or reverts it.
    /// </summary>
    public class ActionManager
    {
        private readonly List<IAction> _undoStack = new List<IAction>();
        private readonly List<IAction> _redoStack = new List<IAction>();
        private readonly List<Transaction> _openTransactions = new List<Transaction>();
        private int _executingDepth;

        /// <summary>Raised after the history changed: record, transaction commit, undo, redo, clear.</summary>
        public event EventHandler CollectionChanged;

        /// <summary>
        /// The action the last history change was about: the one just recorded, undone or
        /// redone; null after Clear.
        /// </summary>
        public IAction CurrentAction { get; private set; }

        public bool CanUndo
        {
            get { return _undoStack.Count > 0; }
        }

        public bool CanRedo
        {
            get { return _redoStack.Count > 0; }
        }

        public void RecordAction(IAction action)
        {
            if (action == null)
                throw new ArgumentNullException("action");

            if (_executingDepth > 0)
            {
                action.Execute();
                return;
            }

            Run(action, false);

            if (_openTransactions.Count > 0)
            {
                _openTransactions[_openTransactions.Count - 1].Actions.Add(action);
                return;
            }

            PushUndoable(action);
        }

        /// <summary>
        /// Executes the action and adds it to the newest undo step instead of making a new
        /// one, so one undo reverts both. Without any undo step it is recorded like
        /// RecordAction.
        /// </summary>
        public void RecordActionInPreviousHistory(IAction action)
        {
            if (action == null)
                throw new ArgumentNullException("action");

            if (_executingDepth > 0 || _undoStack.Count == 0)
            {
                RecordAction(action);
                return;
            }

            Run(action, false);

            int top = _undoStack.Count - 1;
            MultiAction multi = _undoStack[top] as MultiAction;
            if (multi == null)
            {
                multi = new MultiAction();
                multi.Add(_undoStack[top]);
                _undoStack[top] = multi;
            }
            multi.Add(action);

            _redoStack.Clear();
            CurrentAction = multi;
            OnCollectionChanged();
        }

        public void Undo()
        {
            if (!CanUndo)
                return;
            CheckNotBusy("Undo");

            int top = _undoStack.Count - 1;
            IAction action = _undoStack[top];
            _undoStack.RemoveAt(top);
            try
            {
                Run(action, true);
            }
            catch
            {
                _undoStack.Add(action);
                throw;
            }

            _redoStack.Add(action);
            CurrentAction = action;
            OnCollectionChanged();
        }

        public void Redo()
        {
            if (!CanRedo)
                return;
            CheckNotBusy("Redo");

            int top = _redoStack.Count - 1;
            IAction action = _redoStack[top];
            _redoStack.RemoveAt(top);
            try
            {
                Run(action, false);
            }
            catch
            {
                _redoStack.Add(action);
                throw;
            }

            _undoStack.Add(action);
            CurrentAction = action;
            OnCollectionChanged();
        }

        /// <summary>Forgets the whole undo and redo history (open transactions stay open).</summary>
        public void Clear()
        {
            _undoStack.Clear();
            _redoStack.Clear();
            CurrentAction = null;
            OnCollectionChanged();
        }

        /// <summary>Opens a transaction; see Transaction.</summary>
        public Transaction CreateTransaction()
        {
            Transaction transaction = new Transaction(this);
            _openTransactions.Add(transaction);
            return transaction;
        }

        /// <summary>The undo steps, newest first (the order Undo would revert them).</summary>
        public IEnumerable<IAction> EnumUndoableActions()
        {
            IAction[] snapshot = _undoStack.ToArray();
            for (int i = snapshot.Length - 1; i >= 0; i--)
                yield return snapshot[i];
        }

        internal void CommitTransaction(Transaction transaction)
        {
            int index = _openTransactions.IndexOf(transaction);
            if (index < 0)
                return;

            // Transactions opened inside this one and not yet disposed are closed with it.
            for (int i = _openTransactions.Count - 1; i > index; i--)
            {
                _openTransactions[i - 1].Actions.AddRange(_openTransactions[i].Actions);
                _openTransactions.RemoveAt(i);
            }
            _openTransactions.RemoveAt(index);

            if (transaction.Actions.Count == 0)
                return;

            if (_openTransactions.Count > 0)
            {
                _openTransactions[_openTransactions.Count - 1].Actions.AddRange(transaction.Actions);
                return;
            }

            PushUndoable(transaction.Actions);
        }

        private void PushUndoable(IAction action)
        {
            _undoStack.Add(action);
            _redoStack.Clear();
            CurrentAction = action;
            OnCollectionChanged();
        }

        private void Run(IAction action, bool undo)
        {
            _executingDepth++;
            try
            {
                if (undo)
                    action.UnExecute();
                else
                    action.Execute();
            }
            finally
            {
                _executingDepth--;
            }
        }

        private void CheckNotBusy(string operation)
        {
            if (_executingDepth > 0)
                throw new InvalidOperationException(operation + " is not possible while an action is executing.");
            if (_openTransactions.Count > 0)
                throw new InvalidOperationException(operation + " is not possible while a transaction is open.");
        }

        protected virtual void OnCollectionChanged()
        {
            EventHandler handler = CollectionChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
