/*
 * Drives a CSV-to-vCard export. A click copies the version and single-or-multiple choices into
 * Program's static settings, then a new thread walks the rows of MyDataTable. For each row it
 * looks every column name up in lstMapping, fills a VCardClass and hands it to ExtractVCard.
 * ExtractVCard fills an Aspose MapiContact and either saves it as its own .vcf in
 * Program.OutputLocation or appends its text to sbSingleVCard, passing 3.0 output through
 * replaceInFile. The worker reports each count, then a done or failed code, through SetValue,
 * which hops back to the UI thread. In demo mode a run stops after 10 rows, and the 3.0 and
 * single-file choices are turned back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;


namespace VCardFromCSV
{
    public partial class ConvertForm : Form
    {


        #region "Delegate Functions"
        /// <summary>
        /// Matches SetValue's signature, so a worker thread can pass SetValue to Control.Invoke and
        /// have it run again on the UI thread.
        /// </summary>
        private delegate void _SetValue(int val);

        #endregion

        /// <summary>
        /// Scratch area for the save-then-read step in ExtractVCard. GetTempPath ends with a
        /// directory separator, so appending "tempfiles" gives a subfolder of the temp directory.
        /// </summary>
        string SpecialFolder = System.IO.Path.GetTempPath();

        /// <summary>
        /// CSV-to-vCard column pairs that GetMappingColumn searches for every column of every row.
        /// It is public and this class never adds to it, so it must be filled before a run.
        /// Otherwise every column maps to nothing, and each contact is saved with none of the CSV
        /// values.
        /// </summary>
        public List<MappingClass> lstMapping = new List<MappingClass>();

  
        #region "Methods(Functions)"
       

        /// <summary>
        /// Backing field of MyDataTable. It starts null, and btnConvertNow_Click reads its row
        /// count before any thread starts.
        /// </summary>
        System.Data.DataTable dtCSV;

        /// <summary>
        /// Collects the vCard text of every contact when the single-file option is on. ExtractVCard
        /// appends to it, and ExportVCardNOW clears it at the start and writes it out at the end,
        /// all on the one worker thread.
        /// </summary>
        System.Text.StringBuilder sbSingleVCard = new System.Text.StringBuilder();



        #endregion

        public ConvertForm()
        {
            // Builds the controls and wires the click and load handlers. The designer checks
            // rdVersion3 and rdMultiple, and ConvertForm_Load may switch the first back to 2.1.
            InitializeComponent();
        }

        /// <summary>
        /// Set Progressbar values
        /// </summary>
        /// <param name="val"></param>
        void SetValue(int val)
        {
            // Runs on both threads: the worker calls it once per contact and once at the end, and
            // the UI thread runs it again through Invoke. The empty catch also hides a failed
            // Invoke, such as one made after the form's handle is gone.
            try
            {
                // InvokeRequired is true on the worker thread. The check uses lblMessage, but
                // every control here belongs to the same UI thread, so the answer holds for
                // progressBar1 and btnConvertNow too.
                if (lblMessage.InvokeRequired)
                {
                    _SetValue wd = new _SetValue(SetValue);
                    Object[] args = { val };
                    // Invoke blocks until the UI thread has run SetValue with this value, so
                    // messages and bar positions appear in the order the worker sends them.
                    this.Invoke(wd, args);
                }
                else
                {                   
                    // -2 is the "done" signal sent after the loop, -1 the "failed" one. Either sets
                    // its message, lets the button start another run, and still reaches the
                    // progressBar1.Value line below. A value outside the bar's range makes that
                    // line throw, and the empty catch swallows it, so the bar keeps its last
                    // position.
                    if (val == -2)
                    {
                        // Demo runs stop at 10 rows in ExportVCardNOW, so the done message names
                        // that limit instead of claiming every row.
                        if (Program.isDemo)
                            lblMessage.Text = "Top 10 v-cards processed";
                        else
                            lblMessage.Text = "All v-cards processed";
                    }
                    else if (val == -1)
                        lblMessage.Text = "Export failed";
                    else if (val == 1)
                        lblMessage.Text = "1 v-card exported";
                    else
                        lblMessage.Text = val.ToString() + " v-cards exported";
                    if (val < 0)
                        btnConvertNow.Enabled = true;
                    // Maximum is the table's row count, so a count of 7 on a 20-row table fills
                    // the bar to 7 of 20. In demo mode Maximum is still the full count, so the bar
                    // stops at 10 of it.
                    progressBar1.Value = val;
                }
            }
            catch
            {
            }
        }

     

    




        /// <summary>
        /// Build a contact from the mapped values and save it as a vCard
        /// Input : Mapped contact values
        /// Output : vCard file, or text added to the single vCard
        /// </summary>
        void ExtractVCard(VCardClass obj)
        {
            
            // Every property copy below sits in its own try with an empty catch, so a value the
            // contact rejects drops only that property and the rest are still set. Only the file
            // steps at the end can stop the run.
            try
            {
                #region "Set VCard Values"
                // A new contact is made for each row, so nothing carries over from the previous
                // contact.
                Aspose.Email.Mapi.MapiContact myContact = new Aspose.Email.Mapi.MapiContact();
                try
                {
                    myContact.NameInfo.GivenName = obj.FirstName;
                }
                catch
                {
                    //error in FirstName
                }
                try
                {
                    myContact.NameInfo.MiddleName = obj.MiddleName;
                }
                catch
                {
                    //error in MiddleName
                }
                try
                {
                    myContact.NameInfo.Nickname = obj.NickName;
                }
                catch
                {
                    //error in NickName
                }
                try
                {
                    myContact.NameInfo.Surname = obj.LastName;
                }
                catch
                {
                    //error in LastName
                }
                try
                {
                    // The local copies turn null or empty parts into "" so that Length can be read
                    // safely in the format call below.
                    string strFN = "";
                    string strMN = "";
                    string strLN = "";
                    if (!string.IsNullOrEmpty(obj.FirstName))
                        strFN = obj.FirstName;
                    if (!string.IsNullOrEmpty(obj.LastName))
                        strLN = obj.LastName;
                    if (!string.IsNullOrEmpty(obj.MiddleName))
                        strMN = obj.MiddleName;

                    // Joins the non-empty name parts with single spaces. For example, "Ann", no
                    // middle name and "Lee" give "Ann Lee", and "Ann", "Marie" and "Lee" give "Ann
                    // Marie Lee".
                    myContact.NameInfo.DisplayName = string.Format("{0}{1}{2}{3}{4}", strFN, strFN.Length > 0 ? " " : "", strMN, strMN.Length > 0 ? " " : "", strLN);
                }
                catch
                {
                  //error in Display Name
                }

                try
                {
                    myContact.Telephones.MobileTelephoneNumber = obj.MobileTelephoneNumber;
                }
                catch
                {
                    //Error in MobileTelephoneNumber
                }
                try
                {
                    myContact.PhysicalAddresses.WorkAddress.City = obj.BusinessAddressCity;
                }
                catch
                {
                    //Error in BusinessAddressCity
                }
                try
                {
                    // Email1 is assigned as a whole. The second and third addresses are written
                    // into the EmailAddress of the contact's existing Email2 and Email3 objects.
                    myContact.ElectronicAddresses.Email1 = obj.EmailAddress;
                }
                catch
                {
                    //Error in EmailAddress
                }
                try
                {
                    myContact.ElectronicAddresses.Email2.EmailAddress = obj.EmailAddress2;
                }
                catch
                {
                    //Error in EmailAddress2
                }
                try
                {
                    myContact.ElectronicAddresses.Email3.EmailAddress = obj.EmailAddress3;
                }
                catch
                {
                    //Error in EmailAddress3
                }

                try
                {
                    myContact.ProfessionalInfo.Title = obj.JobTitle;
                }
                catch
                {
                    //Error in JobTitle
                }
                try
                {
                    myContact.ProfessionalInfo.CompanyName = obj.CompanyName;
                }
                catch
                {
                    //Error in CompanyName
                }
                try
                {
                    myContact.PhysicalAddresses.WorkAddress.Address = obj.BusinessAddress;
                }
                catch
                {
                    //Error in BusinessAddress
                }
                try
                {
                    myContact.PhysicalAddresses.WorkAddress.Country = obj.BusinessAddressCountry;
                }
                catch
                {
                    //Error in BusinessAddressCountry
                }
                try
                {
                    myContact.PhysicalAddresses.WorkAddress.PostalCode = obj.BusinessAddressPostalCode;
                }
                catch
                {
                    //Error in BusinessAddressPostalCode
                }
                try
                {
                    myContact.PhysicalAddresses.WorkAddress.StateOrProvince = obj.BusinessAddressState;
                }
                catch
                {
                    //Error in BusinessAddressState
                }
                try
                {
                    myContact.PhysicalAddresses.WorkAddress.Street = obj.BusinessAddressStreet;
                }
                catch
                {
                    //Error in BusinessAddressStreet
                }
                try
                {
                    // Fax numbers are written into the FaxNumber of the contact's BusinessFax and
                    // HomeFax objects rather than replacing those objects.
                    myContact.ElectronicAddresses.BusinessFax.FaxNumber = obj.BusinessFaxNumber;
                }
                catch
                {
                    //Error in BusinessFaxNumber
                }
                try
                {
                    myContact.Telephones.BusinessTelephoneNumber = obj.BusinessTelephoneNumber;
                }
                catch
                {
                    //Error in BusinessTelephoneNumber
                }
                try
                {
                    myContact.ProfessionalInfo.DepartmentName = obj.Department;
                }
                catch
                {
                    //Error in Department
                }
                try
                {
                    myContact.PhysicalAddresses.HomeAddress.Address = obj.HomeAddress;
                }
                catch
                {
                    //Error in HomeAddress
                }
                try
                {
                    myContact.PhysicalAddresses.HomeAddress.City = obj.HomeAddressCity;
                }
                catch
                {
                    //Error in  HomeAddressCity
                }
                try
                {
                    myContact.PhysicalAddresses.HomeAddress.Country = obj.HomeAddressCountry;
                }
                catch
                {
                    //Error in HomeAddressCountry
                }
                try
                {
                    myContact.PhysicalAddresses.HomeAddress.PostalCode = obj.HomeAddressPostalCode;
                }
                catch
                {
                    //Error in HomeAddressPostalCode
                }
                try
                {
                    myContact.PhysicalAddresses.HomeAddress.StateOrProvince = obj.HomeAddressState;
                }
                catch
                {
                    //Error in HomeAddressState
                }
                try
                {
                    myContact.PhysicalAddresses.HomeAddress.Street = obj.HomeAddressStreet;
                }
                catch
                {
                    //Error in HomeAddressStreet
                }
                try
                {
                    myContact.ElectronicAddresses.HomeFax.FaxNumber = obj.HomeFaxNumber;
                }
                catch
                {
                    //Error in HomeFaxNumber
                }
                try
                {
                    myContact.Telephones.HomeTelephoneNumber = obj.HomeTelephoneNumber;
                }
                catch
                {
                    //Error in HomeTelephoneNumber
                }
                try
                {
                    myContact.PersonalInfo.BusinessHomePage = obj.BusinessHomePage;
                }
                catch
                {
                    //Error in BusinessHomePage
                }

                #region "Extension"

                #region "Country code"
                try
                {
                    myContact.PhysicalAddresses.HomeAddress.CountryCode = obj.HomeAddress_CountryCode;
                }
                catch
                {
                    // error in Input : HomeAddress_CountryCode
                }
                try
                {
                    myContact.PhysicalAddresses.OtherAddress.CountryCode = obj.OtherAddress_CountryCode;
                }
                catch
                {
                    // error in Input : OtherAddress_CountryCode
                }
                try
                {
                    myContact.PhysicalAddresses.WorkAddress.CountryCode = obj.WorkAddress_CountryCode;
                }
                catch
                {
                    // error in Input : WorkAddress_CountryCode	
                }
                #endregion

                #region "Personal Home Page"
                try
                {
                    myContact.PersonalInfo.PersonalHomePage = obj.PersonalHomePage;
                }
                catch
                {
                    // error in Input : PersonalHomaPage
                }
                #endregion

                #region "Notes"
                try
                {
                    myContact.PersonalInfo.Notes = obj.Notes;
                }
                catch
                {
                    // error in Input : Notes
                }
                #endregion

                #region "Hobbies"
                try
                {
                    myContact.PersonalInfo.Hobbies = obj.Hobbies;
                }
                catch
                {
                    // error in Input : Hobbies
                }
                #endregion

                #region "Category"
                try
                {
                    // Builds the list from whichever of the three categories are non-null, keeping
                    // their order. For example, Categories1 null, Categories2 "Work" and
                    // Categories3 "VIP" give {"Work", "VIP"}. The all-three test must come before
                    // the pairs, and the pairs before the singles, or a fuller set would be cut
                    // short. With none set, Categories keeps the new contact's value.
                    if (obj.Categories1 != null && obj.Categories2 != null && obj.Categories3 != null)
                    {
                        myContact.Categories = new string[] { obj.Categories1, obj.Categories2, obj.Categories3 };
                    }
                    else if (obj.Categories1 != null && obj.Categories2 != null)
                    {
                        myContact.Categories = new string[] { obj.Categories1, obj.Categories2 };
                    }
                    else if (obj.Categories2 != null && obj.Categories3 != null)
                    {
                        myContact.Categories = new string[] { obj.Categories2, obj.Categories3 };
                    }
                    else if (obj.Categories1 != null && obj.Categories3 != null)
                    {
                        myContact.Categories = new string[] { obj.Categories1, obj.Categories3 };
                    }
                    else if (obj.Categories1 != null)
                    {
                        myContact.Categories = new string[] { obj.Categories1 };
                    }
                    else if (obj.Categories2 != null)
                    {
                        myContact.Categories = new string[] { obj.Categories2 };
                    }
                    else if (obj.Categories3 != null)
                    {
                        myContact.Categories = new string[] { obj.Categories3 };
                    }
                }
                catch
                {
                    //Error in Category or Categories Not Define in List
                }
                #endregion

                #region "Mileage"
                try
                {
                    myContact.Mileage = obj.Mileage;
                }
                catch
                {
                    // error in Input : Mileage
                }
                #endregion

                #region "User Fields"
                try
                {
                    myContact.OtherFields.UserField1 = obj.OtherFields_UserField1;
                }
                catch
                {
                    // error in Input : UserField1
                }
                try
                {
                    myContact.OtherFields.UserField2 = obj.OtherFields_UserField2;
                }
                catch
                {
                    // error in Input : UserField2
                }
                try
                {
                    myContact.OtherFields.UserField3 = obj.OtherFields_UserField3;
                }
                catch
                {
                    // error in Input : UserField3
                }
                #endregion

                #region "Name Info"

                #region "Display Name Prefix"
                try
                {
                    myContact.NameInfo.DisplayNamePrefix = obj.NameInfo_DisplayNamePrefix;
                }
                catch
                {
                    // error in Input : DisplayNamePrefix
                }
                #endregion

                #region "Initial"
                try
                {
                    myContact.NameInfo.Initials = obj.NameInfo_Initials;
                }
                catch
                {
                    // error in Input : Initials
                }
                #endregion
                #endregion

                #region "Sensitivity"
                try
                {


                    // Compares the lowercased text with four names, so "Private" and "PRIVATE"
                    // both match. Any other text leaves the contact's default. A null value makes
                    // ToLower throw, and the empty catch gives the same result.
                    if (obj.Senstivity.ToLower() == "companyconfidential")
                        myContact.Sensitivity = Aspose.Email.Storage.Pst.MapiSensitivity.CompanyConfidential;

                    else if (obj.Senstivity.ToLower() == "none")
                        myContact.Sensitivity = Aspose.Email.Storage.Pst.MapiSensitivity.None;
                    else if (obj.Senstivity.ToLower() == "personal")
                        myContact.Sensitivity = Aspose.Email.Storage.Pst.MapiSensitivity.Personal;
                    else if (obj.Senstivity.ToLower() == "private")
                        myContact.Sensitivity = Aspose.Email.Storage.Pst.MapiSensitivity.Private;
                   

                }
                catch { }

                #endregion

                #region "Billing Information"
                try
                {
                    myContact.Billing = obj.Billing_Information;
                }
                catch
                {
                    // error in billing info
                }
                #endregion

                #region "Spouse Name"
                try
                {
                    myContact.PersonalInfo.SpouseName = obj.SpouseName;
                }
                catch
                {
                    //  error in spouse name
                }
                #endregion

                #region "Location"
                try
                {
                    myContact.PersonalInfo.Location = obj.Location;
                }
                catch
                {
                    // error in Location
                }
                #endregion

                #region "Gender"
                try
                {
                    // These are separate ifs rather than else-if, but the three words differ, so
                    // at most one matches. "Female" and "FEMALE" both count, and anything else
                    // leaves Gender unset.
                    if (obj.Gender.ToLower() == "female")
                        myContact.PersonalInfo.Gender = Aspose.Email.Mapi.MapiContactGender.Female;
                    if (obj.Gender.ToLower() == "male")
                        myContact.PersonalInfo.Gender = Aspose.Email.Mapi.MapiContactGender.Male;
                    if (obj.Gender.ToLower() == "unspecified")
                        myContact.PersonalInfo.Gender = Aspose.Email.Mapi.MapiContactGender.Unspecified;
                    
                }
                catch
                {
                    // error in Input : Gender
                }
                #endregion

                #region "Occupation"
                try
                {
                    myContact.ProfessionalInfo.Profession = obj.Occupation;
                }
                catch
                {
                    // error in Input : Occupation
                }
                #endregion

                #region "Manager Name"
                try
                {
                    myContact.ProfessionalInfo.ManagerName = obj.Manager_Name;
                }
                catch
                {
                    // error in Input : Manager_Name
                }
                #endregion

                #region "impotant Date"
                try
                {
                    // Both dates go into one event set, which is attached to the contact even when
                    // neither date was set or parsed.
                    Aspose.Email.Mapi.MapiContactEventPropertySet evnt = new Aspose.Email.Mapi.MapiContactEventPropertySet();
                    // Convert.ToDateTime follows the current culture. The same day-and-month text
                    // can parse to different dates, or fail, on machines with different regional
                    // settings.
                    try
                    {
                        // An unmapped or empty date is null and is skipped. Text that is not a
                        // date throws, and the catch skips only that one event.
                        if (!string.IsNullOrEmpty(obj.Birthday))
                            evnt.Birthday = Convert.ToDateTime(obj.Birthday);
                    }
                    catch
                    {
                        // error in Input : Birthday
                    }
                    try
                    {
                        if (!string.IsNullOrEmpty(obj.WeddingAnniversary))
                            evnt.WeddingAnniversary = Convert.ToDateTime(obj.WeddingAnniversary);
                    }
                    catch
                    {
                        // error in Input : WeddingAnniversary
                    }
                    myContact.Events = evnt;
                }
                catch
                {
                    // error in Events
                }
                #endregion

                #endregion
                #endregion
                #region "Setup File Path to Save"
                // Builds the name part of the output file. "Ann" and "Lee" give "Ann_" and "Lee_",
                // and the later "_" plus five GUID characters make "Ann_Lee__1f3c9.vcf". With
                // neither name the prefix is "vcard_".
                string fName = string.Empty;
                string lName = string.Empty;
                if (!string.IsNullOrEmpty(obj.FirstName))
                {
                    // ToFileNamePart swaps characters that are not allowed in file names, so a
                    // name such as "A/B" becomes "A_B" instead of producing an invalid path.
                    fName = ToFileNamePart(obj.FirstName);
                    fName += "_";
                }
                if (!string.IsNullOrEmpty(obj.LastName))
                {
                    lName = ToFileNamePart(obj.LastName);
                    lName += "_";
                }
                if (fName == string.Empty && lName == string.Empty)
                    fName = "vcard_";
                // Program.isSingleVCF and Program.vcfVersion were set by btnConvertNow_Click
                // before the thread started, so they hold for the whole run.
                if (Program.isSingleVCF)
                {

                    #region "Single vcf"
                    // A new GUID names each scratch file so contacts never overwrite each other.
                    // The scratch file is removed once its text is read. A failed delete is
                    // ignored.
                    string tDir = SpecialFolder+"tempfiles";
                    string tGuid = System.Guid.NewGuid().ToString();
                    string tFile = tDir + @"\" + tGuid + ".vcf";
                    if (!System.IO.Directory.Exists(tDir))
                        System.IO.Directory.CreateDirectory(tDir);

                    // The contact is saved to a scratch file and its text is read back. This is
                    // how single-file mode gets each contact as a string.
                    myContact.Save(tFile, Aspose.Email.Mapi.ContactSaveFormat.VCard);
                    string tNew = string.Empty;
                    // For 3.0 the VERSION line is rewritten by replaceInFile, and for 2.1 the
                    // saved text is used as is. replaceInFile ends every line with a line break,
                    // so AppendLine leaves a blank line after each 3.0 contact.
                    if (Program.vcfVersion == "3.0")
                        tNew = replaceInFile(tDir, tFile);
                    else
                        tNew = System.IO.File.ReadAllText(tFile);
                    try
                    {
                        System.IO.File.Delete(tFile);
                    }
                    catch { }
                    sbSingleVCard.AppendLine(tNew);
                    #endregion

                    #region "Multiple VCF"
                }
                else
                {
                    // Only a 5-hex-character GUID fragment keeps two contacts with the same name
                    // apart, about one million values, so a name already in the folder is drawn
                    // again rather than overwritten.
                    string tOut;
                    do
                        tOut = Program.OutputLocation + @"\" + fName + lName + "_" + System.Guid.NewGuid().ToString().Substring(0, 5) + ".vcf";
                    while (System.IO.File.Exists(tOut));
                    // For 3.0 the contact takes the same scratch-file route as in single mode, and
                    // the rewritten text goes to tOut. For 2.1 Aspose saves straight to tOut.
                    if (Program.vcfVersion == "3.0")
                    {
                        string tDir = SpecialFolder+"tempfiles";
                        string tGuid = System.Guid.NewGuid().ToString();
                        string tFile = tDir + @"\" + tGuid + ".vcf";
                        if (!System.IO.Directory.Exists(tDir))
                            System.IO.Directory.CreateDirectory(tDir);
                        myContact.Save(tFile, Aspose.Email.Mapi.ContactSaveFormat.VCard);

                        string tString = replaceInFile(tDir, tFile);
                        // WriteAllText would replace an existing file of this name, but the loop
                        // above has already picked a name that was not in the folder.
                        System.IO.File.WriteAllText(tOut, tString);

                        try
                        {
                            System.IO.File.Delete(tFile);
                        }
                        catch { }
                    }
                    else
                        myContact.Save(tOut, Aspose.Email.Mapi.ContactSaveFormat.VCard);
                }
                #endregion
                #endregion
            }
            catch
            {
                // A contact that cannot be saved stops the run, and ExportVCardNOW reports it.
                throw;
            }
        }


        /// <summary>
        /// Returns value with each character from GetInvalidFileNameChars replaced one for one by
        /// '_', so the length never changes. value must not be null, and both callers check this
        /// first.
        /// </summary>
        private static string ToFileNamePart(string value)
        {
            char[] invalid = System.IO.Path.GetInvalidFileNameChars();
            System.Text.StringBuilder sb = new System.Text.StringBuilder(value.Length);
            foreach (char ch in value)
                sb.Append(Array.IndexOf(invalid, ch) >= 0 ? '_' : ch);
            return sb.ToString();
        }

        /// <summary>
        /// Returns the file text with every line whose lowercase form starts with "version"
        /// replaced by "VERSION:3.0". No other property is converted. tDir is not used.
        /// </summary>
        string replaceInFile(string tDir, string tFile)
        {
            // ReadAllLines splits on any of the usual line endings, and AppendLine writes
            // Environment.NewLine, so the result has uniform line breaks whatever the saved file
            // used.
            string[] lines = System.IO.File.ReadAllLines(tFile);
            System.Text.StringBuilder si = new System.Text.StringBuilder();
            foreach (string item in lines)
            {
                // Matches any casing with anything after the word, so "VERSION:2.1" and
                // "version:2.1" both become "VERSION:3.0".
                if (item.ToLower().StartsWith("version"))
                    si.AppendLine("VERSION:3.0");
                else
                    si.AppendLine(item);
            }
            return si.ToString();
        }
        #region "Properties"

        /// <summary>
        /// Get mapping Columns from a CSV
        /// </summary>
        string GetMappingColumn(string colName)
        {
            // An item whose ExcelColumn or VCardColumn is null makes ToString throw. The empty
            // catch then returns "" for the whole lookup, even if a later item would have matched.
            try
            {
                // Linear scan in which the first item whose ExcelColumn equals colName exactly,
                // including case and spaces, wins. A duplicate entry later in the list is never
                // used. For example, an item pairing "E-mail" with "EmailAddress" makes column
                // "E-mail" return "EmailAddress".
                foreach (MappingClass item in lstMapping)
                {
                    string tExcel = item.ExcelColumn.ToString();
                    string tvCard = item.VCardColumn.ToString();
                    if (tExcel == colName)
                        return tvCard;
                }
            }
            catch { }
            // No match gives "". No case in ExportVCardNOW's switch handles that, so the column's
            // value is dropped.
            return string.Empty;
        }
        /// <summary>
        /// Get CSV file DataTable
        /// </summary>
        public System.Data.DataTable MyDataTable
        {
            get { return dtCSV; }
            // Must be set before Convert Now is clicked. While it is null, the Rows.Count read in
            // btnConvertNow_Click throws, the empty catch there hides it, and no run starts.
            set
            {
                dtCSV = value;

            }
        }

        #endregion
        /// <summary>
        /// Export VCards
        /// </summary>
        void ExportVCardNOW()
        {
            try
            {
                #region "Extract Mapping Data Here in Background"
                // i counts contacts already saved. SetValue(i++) reports 1 after the first
                // contact, so the last count equals RowCount.
                int i = 1;
                // Clearing here keeps text from an earlier run out of this run's combined file.
                sbSingleVCard.Clear();
                int RowCount = MyDataTable.Rows.Count;
                // Demo cap: a 25-row table exports rows 0 to 9 only, and a table of 10 or fewer
                // rows is exported whole.
                if (Program.isDemo && RowCount > 10)
                    RowCount = 10;
                for (int iItem = 0; iItem < RowCount; iItem++)
                {
                    VCardClass c = new VCardClass();
                    // Row number starting at 1. A CSV column mapped to "FileName" overwrites it.
                    c.FileName = (iItem + 1).ToString();
                    for (int iCol = 0; iCol < MyDataTable.Columns.Count; iCol++)
                    {
                        // 1. Get table Column Name,
                        // 2. Find its mapping column from Mapping List, e.g. "Firstname" maps to column "First Name", etc.
                        // 3. Get Value of each row
                        string sColName = MyDataTable.Columns[iCol].ColumnName;                     
                        // Looked up again for each row, though the result depends only on the
                        // column, not on the row.
                        string sMapCol = GetMappingColumn(sColName);
                        // Convert.ToString turns DBNull into "", so a blank CSV cell is skipped by
                        // the next check just like an empty string.
                        string sValue = Convert.ToString(MyDataTable.Rows[iItem][sColName]);
                        // 4. If Value is empty, skip this column!
                        if (!string.IsNullOrEmpty(sValue))
                        {
                            // Cases match the vCard field names exactly, and an unknown or empty
                            // name falls through so the value is ignored. If two CSV columns map
                            // to the same name, the later column overwrites the earlier one unless
                            // its cell is empty.
                            switch (sMapCol)
                            {
                                case "FirstName":
                                    c.FirstName = sValue;
                                    break;
                                case "MiddleName":
                                    c.MiddleName = sValue;
                                    break;
                                case "LastName":
                                    c.LastName = sValue;
                                    break;
                                case "NickName":
                                    c.NickName = sValue;
                                    break;
                                case "FullName":
                                    c.FullName = sValue;
                                    break;
                                case "BusinessAddressCity":
                                    c.BusinessAddressCity = sValue;
                                    break;
                                case "EmailAddress":
                                    c.EmailAddress = sValue;
                                    break;
                                case "EmailAddress2":
                                    c.EmailAddress2 = sValue;
                                    break;
                                case "EmailAddress3":
                                    c.EmailAddress3 = sValue;
                                    break;
                                case "JobTitle":
                                    c.JobTitle = sValue;
                                    break;
                                case "MobileTelephoneNumber":
                                    c.MobileTelephoneNumber = sValue;
                                    break;
                                case "CompanyName":
                                    c.CompanyName = sValue;
                                    break;
                                case "BusinessAddress":
                                    c.BusinessAddress = sValue;
                                    break;
                                case "BusinessAddressCountry":
                                    c.BusinessAddressCountry = sValue;
                                    break;
                                case "BusinessAddressPostalCode":
                                    c.BusinessAddressPostalCode = sValue;
                                    break;
                                case "BusinessAddressState":
                                    c.BusinessAddressState = sValue;
                                    break;
                                case "BusinessAddressStreet":
                                    c.BusinessAddressStreet = sValue;
                                    break;
                                case "BusinessFaxNumber":
                                    c.BusinessFaxNumber = sValue;
                                    break;
                                case "BusinessTelephoneNumber":
                                    c.BusinessTelephoneNumber = sValue;
                                    break;
                                case "Department":
                                    c.Department = sValue;
                                    break;
                                case "HomeAddress":
                                    c.HomeAddress = sValue;
                                    break;
                                case "HomeAddressCity":
                                    c.HomeAddressCity = sValue;
                                    break;
                                case "HomeAddressCountry":
                                    c.HomeAddressCountry = sValue;
                                    break;
                                case "HomeAddressPostalCode":
                                    c.HomeAddressPostalCode = sValue;
                                    break;
                                case "HomeAddressState":
                                    c.HomeAddressState = sValue;
                                    break;
                                case "HomeAddressStreet":
                                    c.HomeAddressStreet = sValue;
                                    break;
                                case "HomeFaxNumber":
                                    c.HomeFaxNumber = sValue;
                                    break;
                                case "HomeTelephoneNumber":
                                    c.HomeTelephoneNumber = sValue;
                                    break;
                                case "BusinessHomePage":
                                    c.BusinessHomePage = sValue;
                                    break;
                                case "FileName":
                                    c.FileName = sValue;
                                    break;
                                #region "Additional fields"
                                case "HomeAddress_CountryCode":
                                    c.HomeAddress_CountryCode = sValue;
                                    break;
                                case "OtherAddress_CountryCode":
                                    c.OtherAddress_CountryCode = sValue;
                                    break;
                                case "WorkAddress_CountryCode":
                                    c.WorkAddress_CountryCode = sValue;
                                    break;
                                case "PersonalHomePage":
                                    c.PersonalHomePage = sValue;
                                    break;
                                case "Notes":
                                    c.Notes = sValue;
                                    break;
                                case "Categories1":
                                    c.Categories1 = sValue;
                                    break;
                                case "Categories2":
                                    c.Categories2 = sValue;
                                    break;
                                case "Categories3":
                                    c.Categories3 = sValue;
                                    break;
                                case "Mileage":
                                    c.Mileage = sValue;
                                    break;
                                case "OtherFields_UserField1":
                                    c.OtherFields_UserField1 = sValue;
                                    break;
                                case "OtherFields_UserField2":
                                    c.OtherFields_UserField2 = sValue;
                                    break;
                                case "OtherFields_UserField3":
                                    c.OtherFields_UserField3 = sValue;
                                    break;
                                case "NameInfo_DisplayNamePrefix":
                                    c.NameInfo_DisplayNamePrefix = sValue;
                                    break;
                                case "NameInfo_Initials":
                                    c.NameInfo_Initials = sValue;
                                    break;
                                case "Birthday":
                                    c.Birthday = sValue;
                                    break;
                                case "Hobbies":
                                    c.Hobbies = sValue;
                                    break;
                                case "Senstivity":
                                    c.Senstivity = sValue;
                                    break;
                                case "Occupation":
                                    c.Occupation = sValue;
                                    break;
                                case "Location":
                                    c.Location = sValue;
                                    break;
                                case "Billing_Information":
                                    c.Billing_Information = sValue;
                                    break;
                                case "WeddingAnniversary":
                                    c.WeddingAnniversary = sValue;
                                    break;
                                case "GivenName":
                                    c.GivenName = sValue;
                                    break;
                                case "SpouseName":
                                    c.SpouseName = sValue;
                                    break;
                                case "Gender":
                                    c.Gender = sValue;
                                    break;
                                case "Manager_Name":
                                    c.Manager_Name = sValue;
                                    break;
                                #endregion


                            }
                        }
                    }
                    // Runs on the worker thread. An exception from its save step leaves this loop
                    // for the catch below, so rows after the failing one are not exported, while
                    // files already written stay.
                    ExtractVCard(c);
                    SetValue(i++);
                }
                #region "Save Single VCard File"
                // A table with no rows leaves the buffer empty, and then no combined file is
                // written.
                if (Program.isSingleVCF)
                {
                    if (sbSingleVCard.Length > 0)
                    {
                        // The combined file gets only a 3-character GUID fragment, about 4,096
                        // values, so a name already in the folder is drawn again rather than
                        // overwritten.
                        string tFile;
                        do
                            tFile = Program.OutputLocation + @"\Single_VCF_" + System.Guid.NewGuid().ToString().Substring(0, 3) + ".vcf";
                        while (System.IO.File.Exists(tFile));
                        System.IO.File.WriteAllText(tFile, sbSingleVCard.ToString());
                    }
                }
                #endregion
                #endregion
                if (Program.isDemo)
                {
                    // MessageBox.Show blocks this worker thread until the box is dismissed, so the
                    // done code and the folder opening wait for it.
                    MessageBox.Show("As you are using trial version so only 10 rows will be processed" + Environment.NewLine + "Click on Buy to purchase the full version");
                }
                SetValue(-2);
                // Opens the output folder in the shell. If nothing can open it this throws, and
                // the catch hides it.
                try
                {
                    Process.Start(Program.OutputLocation);
                }
                catch { }
            }
            catch (Exception ex)
            {
                // Shown before the failure code is sent, so the button is re-enabled only after
                // this message is dismissed.
                MessageBox.Show("Export failed: " + ex.Message);
                SetValue(-1);
            }
        }

        private void btnConvertNow_Click(object sender, EventArgs e)
        {
            // Copies the choices into Program's static fields on every click, and ExtractVCard
            // reads them on the worker thread. ConvertForm_Load and the radio click handlers keep
            // demo users on 2.1 and multiple files.
            Program.vcfVersion = "2.1";
            if (rdVersion3.Checked)
                Program.vcfVersion = "3.0";
            Program.isSingleVCF = false;
            if (rdSingle.Checked)
                Program.isSingleVCF = true;
            try
            {
                // Maximum is the full row count even when a demo run stops at 10. If MyDataTable
                // is null this throws, and the empty catch means no thread starts and the button
                // stays enabled.
                progressBar1.Maximum = MyDataTable.Rows.Count;

                // Each click starts a new background thread. The button stays disabled until
                // SetValue ends the run, so two runs never share sbSingleVCard and the bar.
                Thread tProcessCSV = new Thread(new ThreadStart(ExportVCardNOW));
                // A thread created this way is a foreground thread, and it runs ExportVCardNOW
                // once, then ends.
                tProcessCSV.Start();
                // This runs after Start, but the worker's final SetValue waits in Invoke until
                // this handler returns to the UI thread. The re-enable can therefore never come
                // before this line.
                btnConvertNow.Enabled = false;
            }
            catch { }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks until the dialog closes, and any result other than Cancel is taken
            // as a chosen folder.
            DialogResult dr = folderBrowserDialog1.ShowDialog();
            if (dr != DialogResult.Cancel)
            {
                // The export writes to Program.OutputLocation, and txtOutput only shows the chosen
                // path.
                Program.OutputLocation = folderBrowserDialog1.SelectedPath;
                txtOutput.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        private void rdVersion3_Click(object sender, EventArgs e)
        {
            // Click fires after the radio is already checked, so demo mode undoes it. Checking
            // rdVersion2 unchecks rdVersion3, since both sit directly on the form.
            if (Program.isDemo)
            {
                MessageBox.Show("Sorry! This functionality is only available in full version." + Environment.NewLine + "Click on buy now to purchase the full version.");
                rdVersion2.Checked = true;
            }
        }

        private void rdSingle_Click(object sender, EventArgs e)
        {
            if (Program.isDemo)
            {
                MessageBox.Show("Sorry! This functionality is only available in full version." + Environment.NewLine + "Click on buy now to purchase the full version.");
                // rdMultiple and rdSingle share grpVCF, so checking rdMultiple unchecks rdSingle.
                rdMultiple.Checked = true;
            }
        }

        private void ConvertForm_Load(object sender, EventArgs e)
        {
            // The designer checks rdVersion3, so demo mode switches to 2.1 at load. rdMultiple is
            // already checked by the designer, so the file-type choice needs no change.
            if (Program.isDemo)
                rdVersion2.Checked = true;
        }
    }
}
