/*
 * Keeps a tree of groups and the objects in them, linked both ways. The ParentGroup setters on
 * Group and GroupObject are where a link changes: they take the child off the old parent's list,
 * put it on the new one and then store the new parent, so the public Add and Remove methods only
 * assign that property. ParentGrpId holds a raw parent id for groups not yet linked, and
 * GreateTree uses it to turn a flat array into linked trees. ContainsDeletedGroup walks down the
 * tree looking for any deleted group.
 */
using System;
using System.Collections.Generic;

namespace QuaneRen.MP2003.SAManager.Domain.BaseFunctionality
{
    public class Group
    {
        protected int id;
        protected bool isDeleted;
        protected string name;
        protected Group parentGroup;
        /// <summary>
        /// Raw parent id, read only while no parent object is attached; see ParentGrpId.
        /// </summary>
        private int? parentGrpId;
        /// <summary>
        /// New groups start collapsed.
        /// </summary>
        private bool isCollapsed = true;

        #region public 

        /// <summary>
        /// Returns a new array, so changing it does not change the group's children; use AddGroup
        /// or RemoveGroup for that.
        /// </summary>
        public Group[] ChildGroups
        {
            get { return this.childGroups.ToArray(); }
        }

        public bool IsDeleted
        {
            get { return this.isDeleted; }
            set { this.isDeleted = value; }
        }

        public virtual int Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        public virtual string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public bool IsCollapsed
        {
            get { return this.isCollapsed; }
            set { this.isCollapsed = value; }
        }

        /// <summary>
        /// Order matters: the child leaves the old parent's list before it joins the new one, and
        /// the field is set last. Setting null also drops the stored raw id, so ParentGrpId then
        /// reads null; a non-null value leaves the raw id as it is, but the getter reports the new
        /// parent's Id instead.
        /// </summary>
        public Group ParentGroup
        {
            set
            {
                if (this.parentGroup != null)
                {
                    this.parentGroup.RemoveChildGroup(this);
                }

                if (value != null)
                {
                    value.AddChildGroup(this);
                }
                else
                {
                    this.parentGrpId = null;
                }

                this.parentGroup = value;
            }
            get { return this.parentGroup; }
        }

        /// <summary>
        /// A new array each call, like ChildGroups.
        /// </summary>
        public GroupObject[] Objects
        {
            get { return this.objects.ToArray(); }
        }

        /// <summary>
        /// Acts only on an object in this group; the GroupObject setter then calls
        /// RemoveChildObject on this group.
        /// </summary>
        public void RemoveObject(GroupObject groupObject)
        {
            if (this.objects.Contains(groupObject))
            {
                groupObject.ParentGroup = null;
            }
        }

        /// <summary>
        /// An object held by another group is moved here, because its setter first removes it from
        /// the old group.
        /// </summary>
        public void AddObject(GroupObject groupObject)
        {
            if (!this.objects.Contains(groupObject))
            {
                groupObject.ParentGroup = this;
            }
        }

        public void AddRangeObject(IEnumerable<GroupObject> groupObjects)
        {
            foreach (GroupObject groupObject in groupObjects)
            {
                this.AddObject(groupObject);
            }
        }

        public void ClearObjects()
        {
            this.objects.Clear();
        }

        /// <summary>
        /// Same pattern as RemoveObject, going through Group.ParentGroup.
        /// </summary>
        public void RemoveGroup(Group group)
        {
            if (this.childGroups.Contains(group))
            {
                group.ParentGroup = null;
            }
        }

        /// <summary>
        /// A group under another parent is moved here, since the setter detaches it from the old
        /// parent first.
        /// </summary>
        public void AddGroup(Group group)
        {
            if (!this.childGroups.Contains(group))
            {
                group.ParentGroup = this;
            }
        }

        public void AddRangeGroup(IEnumerable<Group> groups)
        {
            foreach (Group group in groups)
            {
                this.AddGroup(group);
            }
        }

        /// <summary>
        /// True when this group or any group below it has IsDeleted set.
        /// </summary>
        public bool ContainsDeletedGroup
        {
            get
            {
                return this.HasDeletedGroup(this);
            }
        }
        #endregion

        /// <summary>
        /// Depth-first, stopping at the first deleted group; a deleted starting group returns true
        /// without looking at its children.
        /// </summary>
        private bool HasDeletedGroup(Group group)
        {
            if (group.IsDeleted)
            {
                return true;
            }

            foreach (Group child in group.ChildGroups)
            {
                if (this.HasDeletedGroup(child))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Touches only this list, not the object's own parent field; GroupObject.ParentGroup calls
        /// it.
        /// </summary>
        internal void RemoveChildObject(GroupObject groupObject)
        {
            this.objects.Remove(groupObject);
        }

        internal void AddChildObject(GroupObject groupObject)
        {
            if (!this.objects.Contains(groupObject))
            {
                this.objects.Add(groupObject);
            }
        }

        internal void RemoveChildGroup(Group group)
        {
            this.childGroups.Remove(group);
        }

        /// <summary>
        /// Duplicate adds are ignored, so a group appears at most once among the children.
        /// </summary>
        internal void AddChildGroup(Group group)
        {
            if (!this.childGroups.Contains(group))
            {
                this.childGroups.Add(group);
            }
        }

        /// <summary>
        /// Once a parent object is attached the getter reports its Id, so an older raw value cannot
        /// disagree with it; the raw value is used while ParentGroup is null.
        /// </summary>
        internal int? ParentGrpId
        {
            set
            {
                this.parentGrpId = value;
            }

            get
            {
                return this.ParentGroup != null ? (int?)this.ParentGroup.Id : this.parentGrpId;
            }
        }

        protected List<Group> childGroups = new List<Group>();
        protected List<GroupObject> objects = new List<GroupObject>();

        /// <summary>
        /// Each group with no parent id becomes a root of the result, and CreateBranch hangs the
        /// rest under it. Example: A (Id 1, no parent), B (Id 2, parent 1), C (Id 3, parent 2)
        /// gives [A], with B under A and C under B. A group whose parent id matches no Id in the
        /// array is left out of the result.
        /// </summary>
        public static T[] GreateTree<T>(T[] groups) where T : Group
        {
            List<T> result = new List<T>();
            
            foreach (T group in groups)
            {
                if (group.ParentGrpId == null)
                {
                    result.Add(CreateBranch(group, groups));
                }
            }

            return result.ToArray();
        }

        /// <summary>
        /// Scans the whole array for each node, so n groups cost about n squared checks; each match
        /// is built recursively before AddGroup links it to root.
        /// </summary>
        private static T CreateBranch<T>(T root, T[] groups) where T : Group
        {
            foreach (T group in groups)
            {
                if (group.ParentGrpId != null)
                {
                    if (group.ParentGrpId.Value == root.Id)
                    {
                        root.AddGroup(CreateBranch(group, groups));
                    }
                }
            }

            return root;
        }

        /// <summary>
        /// Copies this group's fields into t and returns t for chaining; the child and object lists
        /// are not copied, and parentGroup is assigned directly, so the parent's child list does
        /// not gain t.
        /// </summary>
        protected T Clone<T>(T t) where T : Group
        {
            t.id = this.id;
            t.isDeleted = this.isDeleted;
            t.name = this.name;
            t.parentGroup = this.parentGroup;
            t.parentGrpId = this.parentGrpId;
            t.isCollapsed = this.isCollapsed;

            return t;
        }
    }

}
