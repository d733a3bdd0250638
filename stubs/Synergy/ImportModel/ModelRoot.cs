// Stand-in for Contracts.Data.ImportModel of the Synergy server's connector SDK: the import model
// that an engine builds and hands back to the server (entities, identities, attributes).
using System.Collections.Generic;
using Contracts.Data;

namespace Contracts.Data.ImportModel
{
    public enum ImportMode
    {
        InsertOrUpdate,
        OnlySetReferences
    }

    public partial class ModelRoot
    {
        public List<Contact> Contacts { get; set; } = new List<Contact>();
        public List<Company> Companies { get; set; } = new List<Company>();
        public List<Project> Projects { get; set; } = new List<Project>();
        public bool IsTestMode { get; set; }
    }

    /// <summary>How the server finds an existing entity: by one of its properties or by its id.</summary>
    public partial class Identity
    {
        public string Property { get; set; }
        public EntityID EntityID { get; set; }
    }

    public abstract partial class ImportEntity
    {
        public ImportMode ImportMode { get; set; } = ImportMode.InsertOrUpdate;
        public AttributeList Attributes { get; set; } = new AttributeList();
        public List<Identity> Identities { get; } = new List<Identity>();
        /// <summary>Kept by a manual run's test-mode filtering.</summary>
        public bool IncludedInTestMode { get; set; }

        public void IdentifyByProperty(string property_name)
        {
            Identities.Add(new Identity { Property = property_name });
        }

        public void IdentifyByEntityID(EntityID entity_id)
        {
            Identities.Add(new Identity { EntityID = entity_id });
        }
    }

    public partial class Contact : ImportEntity
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
    }

    public partial class Company : ImportEntity
    {
        public string Name { get; set; }
        public List<Contact> StaffContacts { get; set; } = new List<Contact>();
    }

    public partial class Project : ImportEntity
    {
        public string Name { get; set; }
        public string Description { get; set; }
    }

    /// <summary>One attribute value of an entity, named by its source field.</summary>
    public partial class Attribute
    {
        public string SourceField { get; set; }
        public AttributeType Type { get; set; }
        public object Value { get; set; }
    }

    /// <summary>An entity's attributes; a null attribute (no value, or excluded) is not added.</summary>
    public partial class AttributeList : List<Attribute>
    {
        public static AttributeList Create(params Attribute[] attributes)
        {
            var list = new AttributeList();
            foreach (var attribute in attributes)
                list.Add(attribute);
            return list;
        }

        public new void Add(Attribute attribute)
        {
            if (attribute != null)
                base.Add(attribute);
        }
    }

    public partial class Address
    {
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Suburb { get; set; }
        public string State { get; set; }
        public string PostCode { get; set; }
        public string Country { get; set; }
    }

    public partial class EnumValue
    {
        public string string_value { get; set; }
    }
}
