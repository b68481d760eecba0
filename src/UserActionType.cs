/*
 * Byte-backed user action kind: Add is 0, Modify is 1, Restore is 2.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    public enum UserActionType : byte
    {
        Add, Modify, Restore
    }
}
