/*
 * Reuses the hall form's PrnScheme child domain for the Sarea form. Each member of the Sarea show
 * interface forwards to the matching member of IUpdateHallFormShowPrnSchemeDomain through a cast
 * of this. Both forms therefore load and read the same data and column names, and IShowDomain
 * returns this same object.
 */
namespace QuaneRen.MP2003.SAManager.Domain {
    ////////////////////////////////////////////////////////////////////////////
    // internal class UpdateSareaFormPrnSchemeChildDomain : UpdateHallFormPrnSchemeChildDomain,
    //  IUpdateSareaFormPrnSchemeDomain, IUpdateSareaFormShowPrnSchemeDomain
    // The print-scheme list of the hall form, offered to the sales-area form.
    ////////////////////////////////////////////////////////////////////////////
    internal class UpdateSareaFormPrnSchemeChildDomain : UpdateHallFormPrnSchemeChildDomain,
        IUpdateSareaFormPrnSchemeDomain, IUpdateSareaFormShowPrnSchemeDomain {

        public UpdateSareaFormPrnSchemeChildDomain(DBManager dbManager, MainDataSet mainDataSet)
            : base(dbManager, mainDataSet) {
        }

        IUpdateSareaFormShowPrnSchemeDomain IUpdateSareaFormPrnSchemeDomain.IShowDomain {
            get {
                return this;
            }
        }

        /// <summary>
        /// The call goes through the hall interface to reach the base implementation; going through
        /// the Sarea interface here would call this method again.
        /// </summary>
        void IUpdateSareaFormShowPrnSchemeDomain.LoadNotDeletedData() {
            ((IUpdateHallFormShowPrnSchemeDomain)this).LoadNotDeletedData();
        }

        System.Data.DataTable IUpdateSareaFormShowPrnSchemeDomain.Source {
            get {
                return ((IUpdateHallFormShowPrnSchemeDomain)this).Source;
            }
        }

        string IUpdateSareaFormShowPrnSchemeDomain.PrnSchemeIdColumnName {
            get {
                return ((IUpdateHallFormShowPrnSchemeDomain)this).PrnSchemeIdColumnName;
            }
        }

        string IUpdateSareaFormShowPrnSchemeDomain.PrnSchemeNameColumnName {
            get {
                return ((IUpdateHallFormShowPrnSchemeDomain)this).PrnSchemeNameColumnName;
            }
        }
    }
}
