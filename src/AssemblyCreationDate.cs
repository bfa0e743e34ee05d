using System;
using System.Reflection;

// Easy way to get time of build from date built to internal variable

internal static class AssemblyCreationDate
{
    public static readonly DateTime Value;
    
    static AssemblyCreationDate()
    {
        Version v = Assembly.GetExecutingAssembly().GetName().Version;
        // Build counts days from the base date; Revision counts two-second steps, e.g. 100 adds
        // 200 seconds.
        Value = new DateTime(2000, 1, 1)            
            .AddDays(v.Build)
            .AddSeconds(v.Revision * 2);
    }
}
