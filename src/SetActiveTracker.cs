/*
 * Raises OnSetActiveCalled from OnEnable and OnDisable with true or false and a caller
 * description, so a subscriber learns of each activation change of its GameObject, or of this
 * component being toggled. GetCallerInfo walks the current stack and reports the first frame not
 * filtered out.
 */
using UnityEngine;

public class SetActiveTracker : MonoBehaviour
{
    /// <summary>
    /// Public delegate field; it is null when no handler is attached, which both callbacks check
    /// before invoking.
    /// </summary>
    public System.Action<bool, string> OnSetActiveCalled;
    
    void OnEnable()
    {
        if (OnSetActiveCalled != null)
        {
            OnSetActiveCalled(true, GetCallerInfo());
        }
    }
    
    void OnDisable()
    {
        if (OnSetActiveCalled != null)
        {
            OnSetActiveCalled(false, GetCallerInfo());
        }
    }
    
    private string GetCallerInfo()
    {
        var stackTrace = new System.Diagnostics.StackTrace(true);
        
        // Walk the frames until the actual caller is found
        for (int i = 0; i < stackTrace.FrameCount; i++)
        {
            var frame = stackTrace.GetFrame(i);
            if (frame == null) continue;
            
            var method = frame.GetMethod();
            if (method == null) continue;
            
            string className = method.DeclaringType?.Name ?? "Unknown";
            string methodName = method.Name;
            
            // Skip our own methods and Unity internals
            if (className == "SetActiveTracker" || 
                className.Contains("SetupCoroutine") ||
                className.Contains("InvokeMoveNext") ||
                className.Contains("MonoBehaviour") ||
                className.Contains("GameObject") ||
                className.Contains("Transform"))
            {
                // Name checks are substring matches, so any class whose name contains GameObject,
                // Transform or MonoBehaviour is skipped too, including GameObjectWatcher and
                // GameObjectMonitor.
                continue;
            }
            
            // Found the actual caller
            string fileName = frame.GetFileName();
            int lineNumber = frame.GetFileLineNumber();
            
            string callerInfo = className + "." + methodName + "()";
            
            if (!string.IsNullOrEmpty(fileName) && lineNumber > 0)
            {
                string fileNameOnly = System.IO.Path.GetFileName(fileName);
                callerInfo += string.Format(" at {0}:{1}", fileNameOnly, lineNumber);
            }
            
            return callerInfo;
        }
        
        // Reached when every frame is filtered or unreadable.
        return "Unknown caller";
    }
}
