using System;

namespace Utility.Types{

/// <summary>
/// Implements both System.IProgress and System.Event to draw attention to it.
/// Also, implements a Synchonous Progess as well as thread-locked to the Calling
/// thread.
/// Register your handler and invoke a progress report likewise.
/// </summary>
  public class Progress<T> : IProgress<T> {
    private readonly Action<T> _progressHandler;

    public Progress() { }

    /// <summary>
    /// A null handler throws ArgumentException, not ArgumentNullException; the parameterless
    /// constructor leaves the handler null and relies on the event alone.
    /// </summary>
    public Progress(Action<T> handler) {
      if (handler is null) throw new ArgumentException();

      _progressHandler = handler;
    }

    public event EventHandler<ProgressEventArgs<T>> ProgressChanged;

    public void Report(T progress) => OnReport(progress);

    private void 
    OnReport(T progress) {
      // The handler runs synchronously on the reporting thread before the event is raised, unlike
      // System.Progress, which posts to a captured context.
      if (_progressHandler != null) _progressHandler(progress);

      if (ProgressChanged != null)
        ProgressChanged(this, new ProgressEventArgs<T>(progress));
    }
  }

  public class ProgressEventArgs<T> : System.EventArgs {
    public ProgressEventArgs(T progress) { Progress = progress; }

    public T Progress { get; private set; }
  }

} // namespace </Types>
