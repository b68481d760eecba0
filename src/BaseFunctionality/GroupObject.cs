/*
 * Base for items kept in a Group. Its ParentGroup setter removes the item from the old group's
 * list, adds it to the new one and then stores the new group, so assigning null simply detaches
 * it.
 */
namespace QuaneRen.MP2003.SAManager.Domain.BaseFunctionality
{
    public abstract class GroupObject
    {
        protected Group parentGroup;

        public Group ParentGroup
        {
            set
            {
                if (this.parentGroup != null)
                {
                    this.parentGroup.RemoveChildObject(this);
                }
                if (value != null)
                {
                    value.AddChildObject(this);
                }
                    
                this.parentGroup = value; 
            }

            get { return this.parentGroup; }
        }
    }
}
