/*
 * Static holder for an event log, its source name and an initialized flag. The private constructor
 * keeps other types from creating instances.
 */
using System.Diagnostics;

internal sealed class ServiceLog
{
    private static bool initialized;
    private static EventLog eventLog = null;
    private static string sourceName = null;

    private ServiceLog()
    {
    }
}
