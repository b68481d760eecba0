/*
 * Groups six child domains behind one object. Each IUpdateOfferFormDomain property returns one
 * child through its interface, and the two clear overrides pass each request on to every child.
 * The parent holds no data of its own; every table and row it clears belongs to a child or to the
 * dataset that child uses. The caller supplies the children, so the children share whatever
 * DBManager and MainDataSet they were built with.
 */
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.SAManager.Domain
{
  #region UpdateOfferFormParentDomain

  internal class UpdateOfferFormParentDomain : ParentBaseDamain, IUpdateOfferFormDomain
  {
    /// <summary>
    /// The fields keep the concrete child types, which gives the clear overrides access to
    /// ClearSource and ClearUsedMainDataSetTables from ChildBaseDamain.
    /// </summary>
    private UpdateOfferFormOfferChildDomain offerChildDomain;
    private UpdateOfferFormSareaOfferChildDomain sAreaOfferChildDomain;
    private UpdateOfferFormSareaChildDomain sAreaChildDomain;
    private UpdateOfferFormDiscOfferChildDomain discOfferChildDomain;
    private UpdateOfferFormBonusOfferChildDomain bonusOfferChildDomain;
    private UpdateOfferFormSaleOfferChildDomain saleOfferChildDomain;
    
    public UpdateOfferFormParentDomain(UpdateOfferFormOfferChildDomain offerChildDomain
                                       , UpdateOfferFormSareaOfferChildDomain sAreaOfferChildDomain
                                       , UpdateOfferFormSareaChildDomain sAreaChildDomain
                                       , UpdateOfferFormDiscOfferChildDomain discOfferChildDomain
                                       , UpdateOfferFormBonusOfferChildDomain bonusOfferChildDomain
                                       , UpdateOfferFormSaleOfferChildDomain saleOfferChildDomain)
    {
      this.offerChildDomain = offerChildDomain;
      this.sAreaOfferChildDomain = sAreaOfferChildDomain;
      this.sAreaChildDomain = sAreaChildDomain;
      this.discOfferChildDomain = discOfferChildDomain;
      this.bonusOfferChildDomain = bonusOfferChildDomain;
      this.saleOfferChildDomain = saleOfferChildDomain;
    }

    #region IUpdateOfferFormDomainMembers

    /// <summary>
    /// Returns the child itself, typed as its interface; the same instance comes back on every
    /// call.
    /// </summary>
    IUpdateOfferFormOfferDomain IUpdateOfferFormDomain.IOffer
    {
      get
      {
        return offerChildDomain;
      }
    }
    IUpdateOfferFormSareaOfferDomain IUpdateOfferFormDomain.ISareaOffer
    {
      get
      {
        return sAreaOfferChildDomain;
      }
    }
    IUpdateOfferFormSareaDomain IUpdateOfferFormDomain.ISarea
    {
      get
      {
        return sAreaChildDomain;
      }
    }
    IUpdateOfferFormDiscOfferDomain IUpdateOfferFormDomain.IDiscOffer
    {
      get
      {
        return discOfferChildDomain;
      }
    }
    IUpdateOfferFormBonusOfferDomain IUpdateOfferFormDomain.IBonusOffer
    {
      get
      {
        return bonusOfferChildDomain;
      }
    }
    IUpdateOfferFormSaleOfferDomain IUpdateOfferFormDomain.ISaleOffer
    {
      get
      {
        return saleOfferChildDomain;
      }
    }
    #endregion

    protected override void ClearDomainSources()
    {
      // Children are cleared in the order offer, sarea offer, sarea, disc offer, bonus offer, sale
      // offer; an exception in one stops the rest.
      offerChildDomain.ClearSource();
      sAreaOfferChildDomain.ClearSource();
      sAreaChildDomain.ClearSource();
      discOfferChildDomain.ClearSource();
      bonusOfferChildDomain.ClearSource();
      saleOfferChildDomain.ClearSource();
    }
    protected override void ClearDomainsUsedMainDataSetTables()
    {
      // Of the children shown, only the offer and sarea offer children empty shared tables (OFFER
      // and SAREAOFFER); the sarea, disc offer and bonus offer overrides do nothing.
      offerChildDomain.ClearUsedMainDataSetTables();
      sAreaOfferChildDomain.ClearUsedMainDataSetTables();
      sAreaChildDomain.ClearUsedMainDataSetTables();
      discOfferChildDomain.ClearUsedMainDataSetTables();
      bonusOfferChildDomain.ClearUsedMainDataSetTables();
      saleOfferChildDomain.ClearUsedMainDataSetTables();
    }
  }
  #endregion
}
