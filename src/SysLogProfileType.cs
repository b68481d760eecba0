/*
 * Log all events, no events, or selected events; LogAllEvents is 0.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    public enum SysLogProfileType
    {
        LogAllEvents, LogNoEvent, LogSelectivelyEvents
    }
}
