/*
 * Adds one named binary data record that holds a byte array.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateBinaryDataFormAddBinaryDataDomain
	{
		void Add(string binaryDataName, byte[] binaryDataValue);
	}
}
