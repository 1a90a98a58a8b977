// Stand-in for the ET framework's awaitable task (ETHotfix.ETTask) and its async method builder.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace ETHotfix
{
    /// <summary>
    /// A task-like awaitable for `async ETTask` methods. An exception inside the method faults the task:
    /// awaiting it rethrows, and the event system logs it for the handlers it runs.
    /// </summary>
    [AsyncMethodBuilder(typeof(ETAsyncTaskMethodBuilder))]
    public sealed class ETTask
    {
        private static readonly ETTask completedTask = Completed();

        private readonly object gate = new object();
        private bool isCompleted;
        private Exception exception;
        private Action continuation;

        public static ETTask CompletedTask
        {
            get { return completedTask; }
        }

        public Awaiter GetAwaiter()
        {
            return new Awaiter(this);
        }

        internal void SetResult()
        {
            this.Finish(null);
        }

        internal void SetException(Exception e)
        {
            this.Finish(e);
        }

        /// <summary>
        /// Logs the exception the task ends with, now or when it completes.
        /// </summary>
        internal void LogException()
        {
            this.OnCompleted(() =>
            {
                if (this.exception != null)
                {
                    Log.Error(this.exception.ToString());
                }
            });
        }

        private void Finish(Exception e)
        {
            Action run;
            lock (this.gate)
            {
                if (this.isCompleted)
                {
                    throw new InvalidOperationException("ETTask is already completed");
                }
                this.exception = e;
                this.isCompleted = true;
                run = this.continuation;
                this.continuation = null;
            }
            run?.Invoke();
        }

        private void OnCompleted(Action action)
        {
            lock (this.gate)
            {
                if (!this.isCompleted)
                {
                    this.continuation += action;
                    return;
                }
            }
            action();
        }

        private static ETTask Completed()
        {
            ETTask task = new ETTask();
            task.SetResult();
            return task;
        }

        public readonly struct Awaiter : ICriticalNotifyCompletion
        {
            private readonly ETTask task;

            internal Awaiter(ETTask task)
            {
                this.task = task;
            }

            public bool IsCompleted
            {
                get { return this.task.isCompleted; }
            }

            public void GetResult()
            {
                if (!this.task.isCompleted)
                {
                    throw new InvalidOperationException("ETTask is not completed");
                }
                if (this.task.exception != null)
                {
                    ExceptionDispatchInfo.Capture(this.task.exception).Throw();
                }
            }

            public void OnCompleted(Action continuation)
            {
                this.task.OnCompleted(continuation);
            }

            public void UnsafeOnCompleted(Action continuation)
            {
                this.task.OnCompleted(continuation);
            }
        }
    }

    /// <summary>
    /// The builder the compiler uses for `async ETTask` methods.
    /// </summary>
    public struct ETAsyncTaskMethodBuilder
    {
        private ETTask task;

        public static ETAsyncTaskMethodBuilder Create()
        {
            return new ETAsyncTaskMethodBuilder { task = new ETTask() };
        }

        public ETTask Task
        {
            get { return this.task; }
        }

        public void Start<TStateMachine>(ref TStateMachine stateMachine) where TStateMachine : IAsyncStateMachine
        {
            stateMachine.MoveNext();
        }

        public void SetStateMachine(IAsyncStateMachine stateMachine)
        {
        }

        public void SetResult()
        {
            this.task.SetResult();
        }

        public void SetException(Exception exception)
        {
            this.task.SetException(exception);
        }

        public void AwaitOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : INotifyCompletion where TStateMachine : IAsyncStateMachine
        {
            awaiter.OnCompleted(stateMachine.MoveNext);
        }

        public void AwaitUnsafeOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : ICriticalNotifyCompletion where TStateMachine : IAsyncStateMachine
        {
            awaiter.UnsafeOnCompleted(stateMachine.MoveNext);
        }
    }
}
