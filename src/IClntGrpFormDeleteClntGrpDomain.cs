namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides delete procedure for clntGrp
    /// </summary>
    public interface IClntGrpFormDeleteClntGrpDomain
    {
        /// <summary>
        /// Takes the int client group id.
        /// </summary>
        void Delete(int clntGrpId);
    }
}
