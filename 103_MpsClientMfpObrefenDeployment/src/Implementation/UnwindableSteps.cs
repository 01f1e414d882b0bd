using System;
using System.Collections.Generic;

namespace Mps.Client.Mfp.Obrefen.Deployment.Implementation
{
    /// <summary>
    /// The outcome of one set-up step: success, with the action that undoes what the step changed (none when it
    /// changed nothing that needs undoing), or failure with the message for the caller.
    /// </summary>
    public class StepResult
    {
        private StepResult(bool result, string message, Action undo)
        {
            Result = result;
            Message = message;
            Undo = undo;
        }

        public bool Result { get; }
        public string Message { get; }
        public Action Undo { get; }

        public static StepResult Success(Action undo = null) => new StepResult(true, string.Empty, undo);

        public static StepResult Failure(string message) => new StepResult(false, message, null);
    }

    /// <summary>
    /// Steps run in the order they were added. The first that fails stops the run: the undo actions of the steps
    /// before it run, last first, and its result is the run's. When all succeed the run succeeds.
    /// </summary>
    public class UnwindableSteps
    {
        private readonly List<Func<StepResult>> _steps = new List<Func<StepResult>>();

        public static UnwindableSteps Start() => new UnwindableSteps();

        public UnwindableSteps Add(Func<StepResult> step)
        {
            _steps.Add(step);
            return this;
        }

        public StepResult Execute()
        {
            var undos = new Stack<Action>();
            foreach (var step in _steps)
            {
                var result = step();
                if (!result.Result)
                {
                    while (undos.Count > 0)
                        undos.Pop()();
                    return result;
                }
                if (result.Undo != null)
                    undos.Push(result.Undo);
            }
            return StepResult.Success();
        }
    }
}
