// Stand-in for the parts of Contracts.Data.ImportModel (Synergy server's connector SDK) that the
// Abtrac Cloud connector uses: identities by attribute and an entity's identity as one value
// (a MultipleIdentity when it has several), project associations and project notes.
using System.Collections.Generic;
using System.Linq;

namespace Contracts.Data.ImportModel
{
    public partial interface IIdentity
    {
        /// <summary>The value the server matches an existing entity on.</summary>
        string UniqueID { get; }
    }

    public partial class Identity : IIdentity
    {
        /// <summary>For an identity by attribute: the attribute whose value identifies the entity.</summary>
        public Attribute Attribute { get; set; }

        internal ImportEntity _owner;

        public string UniqueID
        {
            get
            {
                if (Attribute != null)
                    return System.Convert.ToString(Attribute.Value);
                if (EntityID != null)
                    return EntityID.ToString();
                object value = _owner == null ? null : _owner.GetType().GetProperty(Property).GetValue(_owner);
                return value == null ? null : System.Convert.ToString(value);
            }
        }
    }

    /// <summary>The identity of an entity identified in several ways, in the order they were added.</summary>
    public partial class MultipleIdentity : IIdentity
    {
        public List<IIdentity> Identities { get; } = new List<IIdentity>();

        public string UniqueID
        {
            get { return string.Join("|", Identities.Select(i => i.UniqueID)); }
        }
    }

    public abstract partial class ImportEntity
    {
        /// <summary>The entity's identity: its one identity, a MultipleIdentity of several, or null.</summary>
        public IIdentity Identity
        {
            get
            {
                foreach (var identity in Identities)
                    identity._owner = this;
                if (Identities.Count <= 1)
                    return Identities.FirstOrDefault();
                var multiple = new MultipleIdentity();
                multiple.Identities.AddRange(Identities);
                return multiple;
            }
        }

        /// <summary>Identifies the entity by an attribute's value; a null attribute (no value, or excluded) adds none.</summary>
        public void IdentifyByAttribute(Attribute attribute)
        {
            if (attribute != null)
                Identities.Add(new Identity { Attribute = attribute });
        }
    }

    /// <summary>A link from a project to another entity of the import.</summary>
    public partial class Association
    {
        public ImportEntity AssociatedEntity { get; set; }
        public string Description { get; set; }
    }

    public partial class ProjectNote : ImportEntity
    {
        public string Subject { get; set; }
        public string Body { get; set; }
        public Contact From { get; set; }
        public string ExternalID { get; set; }
        public System.DateTime CreatedDate { get; set; }
    }

    public partial class Project
    {
        public List<Association> Associations { get; set; } = new List<Association>();
        public List<ProjectNote> Notes { get; set; } = new List<ProjectNote>();
    }
}
