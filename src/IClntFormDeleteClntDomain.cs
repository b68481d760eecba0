namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides delete procedure for clnt
    /// </summary>
    public interface IClntFormDeleteClntDomain
    {
        /// <summary>
        /// Takes the int client id.
        /// </summary>
        void Delete(int clntId);
    }
}
