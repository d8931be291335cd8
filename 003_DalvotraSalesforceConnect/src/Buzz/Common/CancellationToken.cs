/*
 * A one-way cancel flag: it starts false, Cancel sets it true, and nothing here resets it.
 */
namespace Buzz.Common
{
  /// <summary>
  /// This is a class, so every holder of the same instance sees the same flag.
  /// </summary>
  public class CancellationToken
  {
    public CancellationToken()
    {
      IsCancellationRequested = false;
    }

    public bool IsCancellationRequested { get; private set; }

    public void Cancel()
    {
      IsCancellationRequested = true;
    }
  }
}
