// Stand-in for Office's UC interop (Microsoft.Office.Uc, UCCollaborationLib), which is not served here:
// only what the Office presence server implements and calls. Office itself is not rebuilt.
namespace Microsoft.Office.Uc
{
    public interface IAsynchronousOperation
    {
        object AsyncState { get; }

        int StatusCode { get; }

        bool IsCompleted { get; }

        bool IsSucceeded { get; }

        bool IsCancelable { get; }

        int DiagnosticCode { get; }

        void CancelOperation();
    }
}
