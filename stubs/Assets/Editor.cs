// Stand-in for the inspector decoration asset (SeparatorAttribute) and for two imported namespaces
// that Parking.cs names and uses nothing from.
using UnityEngine;

public class SeparatorAttribute : PropertyAttribute
{
    public SeparatorAttribute(string title) { }
}

namespace DG.Tweening { }

namespace Cube.Lib.Billboard { }
