/*
 * State of the run queue: Ready when idle, Running while a method runs, Pending when a method has
 * completed and Error when it ended with an error.
 */
namespace IxtaLin
{
    public enum TRunStatus { Ready, Running, Pending, Error }
}
