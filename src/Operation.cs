/*
 * Three choices with implicit values: AND is 0, OR is 1, NONE is 2.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    public enum Operation
    {
        AND, OR, NONE
    }
}
