// Stand-in for the paid contact library that ConvertForm.ExtractVCard calls, which can't be had
// here. Only the members that the form uses; Save writes a real vCard 2.1 text file.
using System;
using System.Text;
using Aspose.Email.Storage.Pst;

namespace Aspose.Email.Storage.Pst
{
    public enum MapiSensitivity { None, Personal, Private, CompanyConfidential }
}

namespace Aspose.Email.Mapi
{
    /// <summary>
    /// Only VCard is defined here, while Aspose.Email's ContactSaveFormat also has Msg.
    /// </summary>
    public enum ContactSaveFormat { VCard }

    public enum MapiContactGender { Unspecified, Female, Male }

    public class MapiContact
    {
        public MapiContactNameInfo NameInfo { get; } = new MapiContactNameInfo();
        public MapiContactTelephones Telephones { get; } = new MapiContactTelephones();
        public MapiContactPhysicalAddresses PhysicalAddresses { get; } = new MapiContactPhysicalAddresses();
        public MapiContactElectronicAddresses ElectronicAddresses { get; } = new MapiContactElectronicAddresses();
        public MapiContactProfessionalInfo ProfessionalInfo { get; } = new MapiContactProfessionalInfo();
        public MapiContactPersonalInfo PersonalInfo { get; } = new MapiContactPersonalInfo();
        public MapiContactOtherFields OtherFields { get; } = new MapiContactOtherFields();
        public MapiContactEventPropertySet Events { get; set; } = new MapiContactEventPropertySet();
        public string[] Categories { get; set; }
        public string Mileage { get; set; }
        public string Billing { get; set; }
        public MapiSensitivity? Sensitivity { get; set; }

        /// <summary>
        /// Writes the contact as a vCard 2.1 file; a value never set writes no line
        /// </summary>
        public void Save(string fileName, ContactSaveFormat format)
        {
            // The format argument is never read, so every call writes vCard 2.1 text, whereas
            // Aspose.Email writes an Outlook message file when given the Msg format.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("BEGIN:VCARD");
            sb.AppendLine("VERSION:2.1");
            MapiContactNameInfo n = NameInfo;
            Add(sb, "N", n.Surname, n.GivenName, n.MiddleName, n.DisplayNamePrefix);
            Add(sb, "FN", n.DisplayName);
            Add(sb, "NICKNAME", n.Nickname);
            Add(sb, "X-INITIALS", n.Initials);
            MapiContactProfessionalInfo p = ProfessionalInfo;
            Add(sb, "ORG", p.CompanyName, p.DepartmentName);
            Add(sb, "TITLE", p.Title);
            Add(sb, "ROLE", p.Profession);
            Add(sb, "X-MANAGER", p.ManagerName);
            Add(sb, "TEL;CELL", Telephones.MobileTelephoneNumber);
            Add(sb, "TEL;WORK;VOICE", Telephones.BusinessTelephoneNumber);
            Add(sb, "TEL;HOME;VOICE", Telephones.HomeTelephoneNumber);
            Add(sb, "TEL;WORK;FAX", ElectronicAddresses.BusinessFax.FaxNumber);
            Add(sb, "TEL;HOME;FAX", ElectronicAddresses.HomeFax.FaxNumber);
            AddAddress(sb, "WORK", PhysicalAddresses.WorkAddress);
            AddAddress(sb, "HOME", PhysicalAddresses.HomeAddress);
            AddAddress(sb, "OTHER", PhysicalAddresses.OtherAddress);
            foreach (MapiContactEmail email in new[] { ElectronicAddresses.Email1, ElectronicAddresses.Email2, ElectronicAddresses.Email3 })
                Add(sb, "EMAIL;INTERNET", email?.EmailAddress);
            MapiContactPersonalInfo personal = PersonalInfo;
            Add(sb, "URL;WORK", personal.BusinessHomePage);
            Add(sb, "URL;HOME", personal.PersonalHomePage);
            Add(sb, "NOTE", personal.Notes);
            if (Categories != null)
                Add(sb, "CATEGORIES", string.Join(",", Array.ConvertAll(Categories, c => Escape(c).Replace(",", "\\,"))), true);
            if (Events.Birthday != null)
                Add(sb, "BDAY", Events.Birthday.Value.ToString("yyyy-MM-dd"));
            if (Events.WeddingAnniversary != null)
                Add(sb, "X-ANNIVERSARY", Events.WeddingAnniversary.Value.ToString("yyyy-MM-dd"));
            if (Sensitivity != null)
                Add(sb, "CLASS", Sensitivity == MapiSensitivity.None ? "PUBLIC" : Sensitivity == MapiSensitivity.CompanyConfidential ? "CONFIDENTIAL" : Sensitivity.ToString().ToUpperInvariant());
            if (personal.Gender != null)
                Add(sb, "X-GENDER", personal.Gender.ToString());
            Add(sb, "X-SPOUSE", personal.SpouseName);
            Add(sb, "X-HOBBIES", personal.Hobbies);
            Add(sb, "X-LOCATION", personal.Location);
            Add(sb, "X-MILEAGE", Mileage);
            Add(sb, "X-BILLING", Billing);
            Add(sb, "X-USERFIELD1", OtherFields.UserField1);
            Add(sb, "X-USERFIELD2", OtherFields.UserField2);
            Add(sb, "X-USERFIELD3", OtherFields.UserField3);
            sb.AppendLine("END:VCARD");
            System.IO.File.WriteAllText(fileName, sb.ToString());
        }

        static void AddAddress(StringBuilder sb, string type, MapiContactAddress a)
        {
            Add(sb, "ADR;" + type, "", "", a.Street, a.City, a.StateOrProvince, a.PostalCode, a.Country);
            Add(sb, "LABEL;" + type, a.Address);
            Add(sb, "X-COUNTRYCODE;" + type, a.CountryCode);
        }

        /// <summary>
        /// Adds "NAME:part;part..." when any part has a value
        /// </summary>
        static void Add(StringBuilder sb, string name, params string[] parts)
        {
            Add(sb, name, string.Join(";", Array.ConvertAll(parts, Escape)), Array.Exists(parts, v => !string.IsNullOrEmpty(v)));
        }

        static void Add(StringBuilder sb, string name, string value, bool hasValue)
        {
            if (hasValue)
                sb.Append(name).Append(':').AppendLine(value);
        }

        static string Escape(string value)
        {
            return (value ?? "").Replace("\\", "\\\\").Replace(";", "\\;").Replace("\r\n", "\\n").Replace("\n", "\\n").Replace("\r", "\\n");
        }
    }

    public class MapiContactEventPropertySet
    {
        public DateTime? Birthday { get; set; }
        public DateTime? WeddingAnniversary { get; set; }
    }

    public class MapiContactNameInfo
    {
        public string GivenName { get; set; }
        public string MiddleName { get; set; }
        public string Surname { get; set; }
        public string Nickname { get; set; }
        public string DisplayName { get; set; }
        public string DisplayNamePrefix { get; set; }
        public string Initials { get; set; }
    }

    public class MapiContactTelephones
    {
        public string MobileTelephoneNumber { get; set; }
        public string BusinessTelephoneNumber { get; set; }
        public string HomeTelephoneNumber { get; set; }
    }

    public class MapiContactPhysicalAddresses
    {
        public MapiContactAddress WorkAddress { get; } = new MapiContactAddress();
        public MapiContactAddress HomeAddress { get; } = new MapiContactAddress();
        public MapiContactAddress OtherAddress { get; } = new MapiContactAddress();
    }

    public class MapiContactAddress
    {
        public string Address { get; set; }
        public string Street { get; set; }
        public string City { get; set; }
        public string StateOrProvince { get; set; }
        public string PostalCode { get; set; }
        public string Country { get; set; }
        public string CountryCode { get; set; }
    }

    public class MapiContactElectronicAddresses
    {
        public MapiContactEmail Email1 { get; set; } = new MapiContactEmail();
        public MapiContactEmail Email2 { get; } = new MapiContactEmail();
        public MapiContactEmail Email3 { get; } = new MapiContactEmail();
        public MapiContactFax BusinessFax { get; } = new MapiContactFax();
        public MapiContactFax HomeFax { get; } = new MapiContactFax();
    }

    public class MapiContactEmail
    {
        public string EmailAddress { get; set; }

        public static implicit operator MapiContactEmail(string emailAddress)
        {
            return new MapiContactEmail { EmailAddress = emailAddress };
        }
    }

    public class MapiContactFax
    {
        public string FaxNumber { get; set; }
    }

    public class MapiContactProfessionalInfo
    {
        public string Title { get; set; }
        public string CompanyName { get; set; }
        public string DepartmentName { get; set; }
        public string Profession { get; set; }
        public string ManagerName { get; set; }
    }

    public class MapiContactPersonalInfo
    {
        public string BusinessHomePage { get; set; }
        public string PersonalHomePage { get; set; }
        public string Notes { get; set; }
        public string Hobbies { get; set; }
        public string SpouseName { get; set; }
        public string Location { get; set; }
        public MapiContactGender? Gender { get; set; }
    }

    public class MapiContactOtherFields
    {
        public string UserField1 { get; set; }
        public string UserField2 { get; set; }
        public string UserField3 { get; set; }
    }
}
