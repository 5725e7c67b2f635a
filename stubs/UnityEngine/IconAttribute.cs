// This project's own stand-in for Unity's Icon attribute (not Unity's code): it names the editor icon
// of a component; nothing is shown here, the path is kept.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class)]
    public partial class IconAttribute : Attribute { public readonly string path; public IconAttribute(string path) { this.path = path; } }
}
