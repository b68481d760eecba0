/*
 * Top-level contract of the PropertyGrp form: Save and Clear act on the whole form. Separate parts
 * cover the group itself, its string, number and binary properties, and three chooser domains for
 * strings, numbers and binary data. One event carries database operation info.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdatePropertyGrpFormDomain
    {
        event InfoEventHandler NeedToUpdateDBOperationInformation;
        void Save();
        void Clear();

        IUpdatePropertyGrpFormPropertyGrpDomain IPropertyGrpDomain {get;}
        IUpdatePropertyGrpFormStrPropertyDomain IStrPropertyDomain {get;}
        IUpdatePropertyGrpFormNumPropertyDomain INumPropertyDomain { get; }
        IUpdatePropertyGrpFormBinPropertyDomain IBinPropertyDomain { get; }
        IChooseStringFormDomain IChooseStringFormDomain { get; }
        IChooseNumberFormDomain IChooseNumberFormDomain { get; }
        IChooseBinaryDataFormDomain IChooseBinaryDataFormDomain { get; }
    }
}
