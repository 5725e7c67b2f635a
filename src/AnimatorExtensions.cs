using UnityEngine;
using System.Linq;

/// <summary>
/// Extensions for Animator to safely check for parameters
/// This prevents errors when animations don't have all required parameters
/// </summary>
public static class AnimatorExtensions
{
    /// <summary>
    /// Check if an animator has a specific parameter
    /// </summary>
    public static bool HasParameter(this Animator animator, string parameterName)
    {
        // A null animator or an empty name counts as having no such parameter, so none of the Safe
        // wrappers below touch the animator in that case.
        if (animator == null || string.IsNullOrEmpty(parameterName))
            return false;

        // This is a linear scan by exact, case-sensitive name, and animator.parameters returns a
        // new array on each read, so frequent calls allocate every time.
        foreach (AnimatorControllerParameter param in animator.parameters)
        {
            if (param.name == parameterName)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Get the parameter type of a specific parameter
    /// </summary>
    public static AnimatorControllerParameterType? GetParameterType(this Animator animator, string parameterName)
    {
        if (animator == null || string.IsNullOrEmpty(parameterName))
            return null;

        // Returns the first match only, so duplicate names resolve to the earliest parameter.
        foreach (AnimatorControllerParameter param in animator.parameters)
        {
            if (param.name == parameterName)
                return param.type;
        }
        // Null means the parameter is absent, which is different from any real parameter type.
        return null;
    }

    /// <summary>
    /// Get all parameter names from an animator
    /// </summary>
    public static string[] GetParameterNames(this Animator animator)
    {
        // Returns an empty array rather than null, so callers can loop over the result without a
        // null check.
        if (animator == null)
            return new string[0];

        // Each access to animator.parameters builds a fresh array, so this loop reads it twice per
        // index; the values are the same, but cache it locally before changing the loop.
        var names = new string[animator.parameters.Length];
        for (int i = 0; i < animator.parameters.Length; i++)
        {
            names[i] = animator.parameters[i].name;
        }
        return names;
    }

    /// <summary>
    /// Get all parameters from an animator
    /// </summary>
    public static AnimatorControllerParameter[] GetParameters(this Animator animator)
    {
        // Returns an empty array rather than null for a missing animator.
        if (animator == null)
            return new AnimatorControllerParameter[0];

        return animator.parameters;
    }

    /// <summary>
    /// Safely get a boolean parameter, returns false if parameter doesn't exist
    /// </summary>
    public static bool GetBoolSafe(this Animator animator, string parameterName, bool defaultValue = false)
    {
        // A null animator falls through to defaultValue because HasParameter returns false, so no
        // exception is thrown.
        if (animator.HasParameter(parameterName))
            return animator.GetBool(parameterName);
        return defaultValue;
    }

    /// <summary>
    /// Safely get an integer parameter, returns 0 if parameter doesn't exist
    /// </summary>
    public static int GetIntegerSafe(this Animator animator, string parameterName, int defaultValue = 0)
    {
        if (animator.HasParameter(parameterName))
            return animator.GetInteger(parameterName);
        return defaultValue;
    }

    /// <summary>
    /// Safely get a float parameter, returns 0 if parameter doesn't exist
    /// </summary>
    public static float GetFloatSafe(this Animator animator, string parameterName, float defaultValue = 0f)
    {
        if (animator.HasParameter(parameterName))
            return animator.GetFloat(parameterName);
        return defaultValue;
    }

    /// <summary>
    /// Safely set a boolean parameter, only sets if parameter exists
    /// </summary>
    public static bool SetBoolSafe(this Animator animator, string parameterName, bool value)
    {
        // Returns false when nothing was set, so callers can detect a missing parameter.
        if (animator.HasParameter(parameterName))
        {
            animator.SetBool(parameterName, value);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Safely set an integer parameter, only sets if parameter exists
    /// </summary>
    public static bool SetIntegerSafe(this Animator animator, string parameterName, int value)
    {
        if (animator.HasParameter(parameterName))
        {
            animator.SetInteger(parameterName, value);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Safely set a float parameter, only sets if parameter exists
    /// </summary>
    public static bool SetFloatSafe(this Animator animator, string parameterName, float value)
    {
        if (animator.HasParameter(parameterName))
        {
            animator.SetFloat(parameterName, value);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Safely set a trigger parameter, only sets if parameter exists
    /// </summary>
    public static bool SetTriggerSafe(this Animator animator, string parameterName)
    {
        // A missing trigger is skipped silently apart from the false result.
        if (animator.HasParameter(parameterName))
        {
            animator.SetTrigger(parameterName);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Safely reset a trigger parameter, only resets if parameter exists
    /// </summary>
    public static bool ResetTriggerSafe(this Animator animator, string parameterName)
    {
        // Returns whether the reset actually ran, and false when the parameter is absent.
        if (animator.HasParameter(parameterName))
        {
            animator.ResetTrigger(parameterName);
            return true;
        }
        return false;
    }
}
