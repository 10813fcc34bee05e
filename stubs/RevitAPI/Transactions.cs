// Stand-in for the Revit API (RevitAPI.dll): transactions and failure handling. Stand-in: the
// model posts no failures, and a rollback keeps the changes made (there is no undo).
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public enum TransactionStatus
    {
        Uninitialized,
        Started,
        RolledBack,
        Committed,
        Pending,
        Error,
        Proceed
    }

    public enum FailureProcessingResult
    {
        Continue,
        ProceedWithRollBack,
        ProceedWithCommit,
        WaitForUserInput
    }

    public enum FailureSeverity
    {
        None,
        Warning,
        Error,
        DocumentCorruption
    }

    public class FailureMessageAccessor
    {
        private readonly FailureSeverity _severity;
        private readonly string _description;

        internal FailureMessageAccessor(FailureSeverity severity, string description)
        {
            _severity = severity;
            _description = description;
        }

        public FailureSeverity GetSeverity()
        {
            return _severity;
        }

        public string GetDescriptionText()
        {
            return _description;
        }
    }

    public class FailuresAccessor
    {
        private readonly List<FailureMessageAccessor> _messages = new List<FailureMessageAccessor>();

        public IList<FailureMessageAccessor> GetFailureMessages()
        {
            return _messages.ToArray();
        }

        public void DeleteWarning(FailureMessageAccessor failure)
        {
            _messages.Remove(failure);
        }

        public void ResolveFailure(FailureMessageAccessor failure)
        {
            _messages.Remove(failure);
        }
    }

    public interface IFailuresPreprocessor
    {
        FailureProcessingResult PreprocessFailures(FailuresAccessor failuresAccessor);
    }

    public class FailureHandlingOptions
    {
        internal IFailuresPreprocessor preprocessor;
        internal bool clearAfterRollback;

        public FailureHandlingOptions SetFailuresPreprocessor(IFailuresPreprocessor failuresPreprocessor)
        {
            preprocessor = failuresPreprocessor;
            return this;
        }

        public FailureHandlingOptions SetClearAfterRollback(bool clearAfterRollback)
        {
            this.clearAfterRollback = clearAfterRollback;
            return this;
        }
    }

    public class Transaction : IDisposable
    {
        private FailureHandlingOptions _failureHandlingOptions = new FailureHandlingOptions();
        private TransactionStatus _status = TransactionStatus.Uninitialized;

        public Transaction(Document document)
        {
        }

        public TransactionStatus Start(string transactionName)
        {
            return _status = TransactionStatus.Started;
        }

        public TransactionStatus Commit()
        {
            return _status = TransactionStatus.Committed;
        }

        public TransactionStatus RollBack()
        {
            return _status = TransactionStatus.RolledBack;
        }

        public TransactionStatus GetStatus()
        {
            return _status;
        }

        public FailureHandlingOptions GetFailureHandlingOptions()
        {
            return _failureHandlingOptions;
        }

        public void SetFailureHandlingOptions(FailureHandlingOptions options)
        {
            _failureHandlingOptions = options;
        }

        /// <summary>
        /// A transaction still started is rolled back.
        /// </summary>
        public void Dispose()
        {
            if(_status == TransactionStatus.Started)
            {
                RollBack();
            }
        }
    }
}
