/*
 * Base for discounts: each instance builds its own DiscountParser from the given database data and
 * carries an id and a name set afterwards, while the four value-type entries are shared by all
 * instances.
 */
using QuaneRen.MP2003.CashDesk.Discount.DiscParser;

namespace QuaneRen.MP2003.SAManager.Domain.BaseFunctionality
{
    public abstract class BaseDiscount : IDiscount
    {
        #region > Fields <

        /// <summary>
        /// One static array serves every discount; ValueTypes hands out this same array, so
        /// changing one of its elements affects all instances.
        /// </summary>
        private static readonly DiscValueTypeInfo[] valueTypes = new DiscValueTypeInfo[]
            {
                new DiscValueTypeInfo("%"),
                new DiscValueTypeInfo("$"),
                new DiscValueTypeInfo("L"),
                new DiscValueTypeInfo("A")
            };

        private readonly DiscountParser discountParser;
        private int id;
        private string name;

        #endregion > Fields <

        protected BaseDiscount(DiscountDBData discData)
        {
            discountParser = new DiscountParser(discData);
        }

        #region > Properties <

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public DiscountParser DiscountParser
        {
            get { return discountParser; }
        }

        public DiscValueTypeInfo[] ValueTypes
        {
            get { return valueTypes; }
        }

        /// <summary>
        /// False unless a subclass overrides it.
        /// </summary>
        public virtual bool ShowManualInput
        {
            get { return false; }
        }

        #endregion > Properties <
    }
}
