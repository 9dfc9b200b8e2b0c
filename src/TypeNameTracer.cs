/*
 * Collects the runtime type name of each entry in traceItems, in enumeration order, and writes
 * them all as one line through System.Diagnostics.Trace.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Microsoft.Xna.Framework;

public sealed partial class TypeNameTracer : DrawableGameComponent
{
    private void TraceItemTypeNames()
    {
        var names = new List<string>();

        foreach (TraceItem camera in traceItems)
        {
            // GetType returns the most-derived runtime type, so subclasses of TraceItem are listed
            // under their own names.
            names.Add(camera.GetType().Name);
        }

        Trace.WriteLine(string.Join(@"(" + string.Join(", ", ",", ")") + ", ", names.ToArray()));
    }
}
