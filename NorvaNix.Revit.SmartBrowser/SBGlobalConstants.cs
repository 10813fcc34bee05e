/*
 * Central store of the file names, folder names, data-table column names, parameter names and
 * localized captions that the browser reads, plus helpers that translate between parameter keys,
 * caption resource keys and display text. Most string fields are static and are filled once, in
 * textual order, when the class is first touched, so localized values reflect the UI culture at
 * that moment. Nested namespaces add Triple DES string encryption and decryption keyed from a
 * resource string, data holders for families offered for sale, and option settings that are saved
 * as XML in the application-data folder.
 */
using NorvaNix.ElementUtils;
using NorvaNix.Revit.Extentions.Utilities;
using NorvaNix.Revit.SmartBrowser.Properties;
using NorvaNix.SmartBrowser.Mui;
using NorvaNix.Utilities;
using AppDomainUtils = NorvaNix.Utilities.AppDomainUtils;
using NorvaNix.SmartBrowser.Models.FamilyLibrary;
using Autodesk.Revit.DB;
using LoadFamily.XMLDataSellClases;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace NorvaNix.Revit.SmartBrowser
{
    /// <summary>
    /// Static holder of names and helpers. Fields without const are mutable statics, so a
    /// reassignment anywhere changes the value for every caller. Const fields are inlined into
    /// calling assemblies, so changing one means rebuilding those callers.
    /// </summary>
    public class SBGlobalConstants
    {

        #region variables
        //Versie data bestanden.
        public const string File_FamilyBrowserConfigurationSettings = "FamilyBrowserConfigurationSettings.xml";
        /// <summary>
        /// Initializers run top to bottom, so Folder_SortFilter is built from the value of
        /// Folder_MultiConfig at load time: "MF" gives "MF\\_SFS". The two Folder_Current fields
        /// start as copies of those results. Reassigning Folder_MultiConfig later does not update
        /// any of the three derived values.
        /// </summary>
        public static string
            XML_Version = "5.0",
            File_SavedJobs = "SavedJobs.xml",
            Folder_MultiConfig = "MF",
            Folder_SortFilter = $"{Folder_MultiConfig}\\_SFS",
            Folder_History = "History",
            File_SelectedParametersTMP = $"tmpSelectedParameters.xml",
            Folder_CurrentMultiConfig = Folder_MultiConfig,
            Folder_CurrentSortFilter = Folder_SortFilter,
            File_temporarySharedParametersFile = $"tmp_sharedParameters.txt",
            File_RenameConfigurations = $"RenameConfiguration.xml";

        /// <summary>
        /// Each value is a column name shared by several grids and tables.
        /// ColumnName_OmniClassTitle comes from the label of the classification description
        /// parameter. ColumnName_RearrangeParams swaps every space for a line break, so a caption
        /// such as "A B" becomes two header lines.
        /// </summary>
        public static string
            ColumnName_GUID = "AGAGUID",
            ColumnName_AGAOriginalFamily = "AGAOriginalFamily",
            ColumnName_AGACurrentFamilyTypeInfo = "AGACurrentFamily",
            ColumnName_AGAoType = "AGAoType",
            ColumnName_AGAFamilyParameters = "AGAFamilyParameters",
            ColumnName_ParametrName = "ParameterName",
            ColumnName_FullPath = "FullPath",
            ColumnName_PngPath = "PngPath",
            ColumnName_DwfxPath = "DwfxPath",
            ColumnName_Path = "Path",
            ColumnName_Category = "Category",
            ColumnName_FamilyName = "Family",
            ColumnName_InsertType = "InsertType",
            ColumnName_UnitSystem = "UnitSystem",
            ColumnName_OmniClassTitle = LabelUtils.GetLabelFor(ParameterUtilsAc.GetClassificationDescription()),
            ColumnName_TypeName = "Type",
            ColumnName_RearrangeParams = SmartBrowserMui.GetString("globalCaptionRearrangeParameters").Replace(" ", Environment.NewLine);

        /// <summary>
        /// This group mixes fixed names with localized captions. Code that finds a column by name
        /// must use these fields rather than literals, because the localized ones change with the
        /// UI culture.
        /// </summary>
        public static string
            ColumnName_Select = "Select",
            ColumnName_OriginalFileName = SmartBrowserMui.GetString("column_OriginalFileName"),
            ColumnName_JobName = "Job Name",
            ColumnName_Name = SmartBrowserMui.GetString("column_Name"),
            ColumnName_JobFolder = "JobFolder",
            ColumnName_OriginailFilePath = "OriginalFilePath",
            ColumnName_ModificationRunDate = SmartBrowserMui.GetString("column_ModificationRunDate"),
            ColumnName_Date = SmartBrowserMui.GetString("column_Date"),
            ColumnName_SavedJob = "SavedJobObject";

        /// <summary>
        /// ColumnName_FullPathSort has the same text as ColumnName_FullPath, so both fields address
        /// the same column.
        /// </summary>
        public static string
            ColumnName_FullPathSort = "FullPath",
            ColumnName_ValueSort = "Value",
            ColumnName_FilesSort = "Files";
        public static string variable_IsDefault = "IsDefault";

        /// <summary>
        /// Each prefix exists in a leading form ("sp_") and a trailing form ("_sp"). Pick the form
        /// that matches where the marker sits in the name.
        /// </summary>
        public static string
            Prefix_sp_ = "sp_",
            Prefix_sg_ = "sg_",
            Prefix_grouping_ = "grouping_",
            Prefix__sp = "_sp",
            Prefix__sg = "_sg",
            Prefix__sfs = "_sfs";
        /// <summary>
        /// Resolved once from the product and subproduct names in the resources, through the
        /// application-data helper.
        /// </summary>
        public static string InitialDirectory = AppDomainUtils.ApplicationData.GetFolderPath(Resources.ApplicationData_ProductH91, Resources.ApplicationData_SubProductH91);

        /// <summary>
        /// Configuration and data file names, passed as names to the application-data helpers or
        /// combined with folders by callers.
        /// </summary>
        public const string
            File_FamiliesXML = "FamilyParameters.xml",
            File_SelectedParametersSubCategoryDataFile = "SubCategorySelectedParameters.xml",
            File_SelectedParametersSharedParameterCreationDataFile = "SharedParameterCreationSelectedParameters.xml",
            File_SubCategoryDataConfigurationDataFile = "_SubCategoryConfigurationData.xml",
            File_SharedParameterCreationConfigurationDataFile = "_SharedParameterCreationConfigurationData.xml",
            File_SharedParametersSelectedRowsFile = "CreatedSharedParametersFile.xml",
            File_DataLoadConfigurationFile = "SubCategoriesConfiguration.xml",
            File_XMLDataLoadConfigurationFile = "XMLDataLoadConfiguration.xml",
            File_XMLDataLoadConfigurationCompanyFile = "XMLCompanyDataLoadConfiguration.xml",
            File_XMLDataLocationFile = "XMLDataLocationFile.xml",
            File_BrowserOptionsFormSetting = "BrowserOptionsFormSettings.xml",
            File_SharedParametersLocationsFile = "SharedParametersLocationsConfigurationFile.xml",
            File_GeneralConfigurationFile = "GeneralConfigurationFile.xml",
            File_UserCredentialsFile = "UserCredentials.xml";

        /// <summary>
        /// Names and values written to or read from family parameters; ParameterValue_Version is a
        /// fixed value, not read from the assembly.
        /// </summary>
        public static string
            ParameterName_Manufacturer = "Manufacturer",
            ParameterName_Version = "SmartRevit_Versie",
            ParameterValue_Version = "2012.1",
            ParameterName_UpdateDate = "Datum_Gewijzigd";

        /// <summary>
        /// These are the canonical keys for subcategory grid columns. Lowercased, each one matches
        /// a case label in GetColumnName and GetGlobalCaptionName.
        /// </summary>
        public static string
            txtCategoryName = "CategoryName",
            txtSubCategoryName = "SubCategoryName",
            txtLineWeight = "LineWeight",
            txtIsCuttable = "IsCuttable",
            txtLineColor = "LineColor",
            txtMaterial = "Material",
            txtSelected = "Selected",
            txtLineWeightForCut = "LineWeightForCut";

        public const string File_templatefile = "tmpForLoading.rvt";
        /// <summary>
        /// Order matters here: libraryPath needs libraryName, and FilePath_RfaTemplate needs
        /// libraryPath and File_templatefile. The ?. passes null to the library lookup when there
        /// is no installed component. Any exception thrown by these calls aborts type
        /// initialization and leaves every member of this class unusable for the rest of the
        /// process. folderPath is simply the roaming application-data folder.
        /// </summary>
        public static string
            libraryName = "Metric",
            libraryPath = Path.Combine(LibraryUtilities.GetInstalledLibraryLocation(CurrentComponent.InstalledComponent?.LibraryLocation), libraryName),
            FilePath_RfaTemplate = Path.Combine(libraryPath, File_templatefile),
            ApplicationDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
            folderPath = ApplicationDataPath,
            fullPathTemplateToCopy = AppDomainUtils.ApplicationData.GetFilePath(File_templatefile),
            logFile = AppDomainUtils.ApplicationData.GetFilePath(Resources.SmartBrowser_LogFile);

        /// <summary>
        /// Caption of the root node of the local family catalog tree.
        /// </summary>
        public static string treeRootFamilies = SmartBrowserMui.GetString("globalCaptionCatalogFamilies");
        /// <summary>
        /// Placeholder text for a tree node with no children.
        /// </summary>
        public const string treeChildEmpty = "<Empty>";

        public static string
            ColumnHeaderName_CategoryName = SmartBrowserMui.GetString("globalCaptionCategoryName"),
            ColumnHeaderName_Selected = SmartBrowserMui.GetString("globalCaptionSelected");

        /// <summary>
        /// Search field captions shown in combo boxes. Compare selections against these fields,
        /// because the text is localized.
        /// </summary>
        public static string
            FamilyName = SmartBrowserMui.GetString("comboBoxItemSearchFamilyName"),
            FamilyType = SmartBrowserMui.GetString("comboBoxItemSearchFamilyType"),
            ParameterName = SmartBrowserMui.GetString("comboBoxItemSearchParameterName"),
            ParameterValue = SmartBrowserMui.GetString("comboBoxItemSearchParameterValue"),
            VersionValue = SmartBrowserMui.GetString("columnHeaderVersion");

        /// <summary>
        /// Search operator captions, compared in the same way as the field captions above. Each
        /// operator has its own resource key.
        /// </summary>
        public static string
            equals = SmartBrowserMui.GetString("comboBoxItemSearchEquals"),
            doesNotEqual = SmartBrowserMui.GetString("comboBoxItemSearchDoesNotEqual"),
            isGreaterThan = SmartBrowserMui.GetString("comboBoxItemSearchIsGreaterThan"),
            isGreaterThanOrEqualsTo = SmartBrowserMui.GetString("comboBoxItemSearchIsGreaterThanOrEqualsTo"),
            isLessThan = SmartBrowserMui.GetString("comboBoxItemSearchIsLessThan"),
            isLessThanOrEqualsTo = SmartBrowserMui.GetString("comboBoxItemSearchIsLessThanOrEqualsTo"),
            contains = SmartBrowserMui.GetString("comboBoxItemSearchContains"),
            doesNotContain = SmartBrowserMui.GetString("comboBoxItemSearchDoesNotContain"),
            beginsWith = SmartBrowserMui.GetString("comboBoxItemSearchBeginsWith"),
            doesNotBeginWith = SmartBrowserMui.GetString("comboBoxItemSearchDoesNotBeginWith"),
            endsWith = SmartBrowserMui.GetString("comboBoxItemSearchEndsWith"),
            doesNotEndWith = SmartBrowserMui.GetString("comboBoxItemSearchDoesNotEndWith");

        /// <summary>
        /// Base addresses for web catalog images and item pages, the web tree root caption, and
        /// strings used when parsing HTML tables. htmlInnerText_TypeForRead matches the lowercase
        /// header cell markup, while htmlInnerText_Type is the plain header text.
        /// </summary>
        public const string
            ImageLocation = "http://www.cgtrader.com/out/pictures/master/1/",
            ItemToByLink = "http://www.cgtrader.com/index.php?cl=details&anid=",
            treeRootFamiliesWeb = "CGTRADER Families",
            htmlInnerText_Type = "Type",
            htmlInnerText_TypeForRead = "<th>type</th>",
            htmlAlignLeft = "left",
            htmlAlignCenter = "center",
            htmlTh = "th",
            htmlTd = "td";

        /// <summary>
        /// ColumnName_Version reads the same resource key as VersionValue, so the two always hold
        /// the same text.
        /// </summary>
        public static string
            ColumnName_Version = SmartBrowserMui.GetString("columnHeaderVersion"),
            ColumnName_Price = SmartBrowserMui.GetString("comboBoxItemSearchPrice"),
            ColumnName_Description = SmartBrowserMui.GetString("labelDescription"),
            ColumnName_Seller = SmartBrowserMui.GetString("columnHeaderSeller"),
            ColumnName_Manufacturer = SmartBrowserMui.GetString("labelManufacturer");

        /// <summary>
        /// Localized combo-box items. AllCategories is one choice among the rest, not a computed
        /// union of them.
        /// </summary>
        public static string
            AllCategories = SmartBrowserMui.GetString("comboBoxItemAllCategories"),
            SmartModelling = SmartBrowserMui.GetString("comboBoxItemSmartModelling"),
            FastDocumentation = SmartBrowserMui.GetString("comboBoxItemFastDocumentation"),
            BimTreeManager = SmartBrowserMui.GetString("comboBoxItemBimTreeManager"),
            SmartAssemblies = SmartBrowserMui.GetString("comboBoxItemSmartAssemblies"),
            CutOpeningPro = SmartBrowserMui.GetString("comboBoxItemCutOpeningPro"),
            SustainableDesign = SmartBrowserMui.GetString("comboBoxItemSustainableDesign"),
            WoodFraming = SmartBrowserMui.GetString("comboBoxItemWoodFraming"),
            MEPEngineeringPro = SmartBrowserMui.GetString("comboBoxItemMEPEngineeringPro"),
            SmartBrowserPro = SmartBrowserMui.GetString("comboBoxItemSmartBrowserPro");

        public const string CloudManageRole = "manage";
        #endregion

        #region helpers
        /// <summary>
        /// Turns a field key into its localized column caption. The input is lowercased, so any
        /// casing matches, and each of the eight known keys maps to its caption. Unknown names are
        /// returned unchanged: "LineWeight" gives the lineweight caption, while "Width" gives
        /// "Width". A null argument throws at ToLower.
        /// </summary>
        internal static string GetColumnName(string parameterName)
        {
            switch (parameterName.ToLower())
            {
                case "categoryname":
                    return SmartBrowserMui.GetString("globalCaptionCategoryName");

                case "subcategoryname":
                    return SmartBrowserMui.GetString("globalCaptionSubCategoryName");

                case "lineweight":
                    return SmartBrowserMui.GetString("globalCaptionLineWeight");

                case "iscuttable":
                    return SmartBrowserMui.GetString("globalCaptionIsCuttable");

                case "lineweightforcut":
                    return SmartBrowserMui.GetString("globalCaptionLineWeightForCut");

                case "linecolor":
                    return SmartBrowserMui.GetString("globalCaptionLineColor");

                case "material":
                    return SmartBrowserMui.GetString("globalCaptionMaterial");

                case "selected":
                    return SmartBrowserMui.GetString("globalCaptionSelected");

                default:
                    return parameterName;
            }
        }

        /// <summary>
        /// Uses the same keys as GetColumnName but returns the resource key instead of the
        /// translated text. GettxtName maps those keys back. Unknown names pass through unchanged.
        /// </summary>
        internal static string GetGlobalCaptionName(string parameterName)
        {
            switch (parameterName.ToLower())
            {
                case "categoryname":
                    return "globalCaptionCategoryName";

                case "subcategoryname":
                    return "globalCaptionSubCategoryName";

                case "lineweight":
                    return "globalCaptionLineWeight";

                case "iscuttable":
                    return "globalCaptionIsCuttable";

                case "lineweightforcut":
                    return "globalCaptionLineWeightForCut";

                case "linecolor":
                    return "globalCaptionLineColor";

                case "material":
                    return "globalCaptionMaterial";

                case "selected":
                    return "globalCaptionSelected";

                default:
                    return parameterName;
            }
        }

        /// <summary>
        /// Inverse of GetGlobalCaptionName, and case-insensitive in the same way. A round trip
        /// restores canonical casing: "iscuttable" becomes "globalCaptionIsCuttable", which becomes
        /// "IsCuttable", the value of txtIsCuttable.
        /// </summary>
        internal static string GettxtName(string parameterName)
        {
            switch (parameterName.ToLower())
            {
                case "globalcaptioncategoryname":
                    return "CategoryName";

                case "globalcaptionsubcategoryname":
                    return "SubCategoryName";

                case "globalcaptionlineweight":
                    return "LineWeight";

                case "globalcaptioniscuttable":
                    return "IsCuttable";

                case "globalcaptionlineweightforcut":
                    return "LineWeightForCut";

                case "globalcaptionlinecolor":
                    return "LineColor";

                case "globalcaptionmaterial":
                    return "Material";

                case "globalcaptionselected":
                    return "Selected";

                default:
                    return parameterName;
            }
        }

        /// <summary>
        /// Returns only a file name, not a full path. The result is "SubCategories.txt" unless the
        /// regional check passes and the localized file exists in the given directory. Any
        /// exception from the region lookups or the file check is swallowed, and the default is
        /// returned.
        /// </summary>
        public static string GetSubcategoriesFileNameByRegionalSettings(string directory)
        {
            var result = "SubCategories.txt";
            try
            {
                var geoLocationId = RegionalUtilsHelper.GetMachineCurrentLocationGeoID();
                var language = RegionUtils.GetCurrentCultureInfoTwoLettersForLanguageSet();

                // Either the machine location id or the two-letter UI language is enough to try
                // the localized file. The default file's existence is never checked.
                if (geoLocationId == 176 || language == "nl")
                {
                    if (InputOutputUtilities.FileExists(Path.Combine(directory, "SubCategories.nl.txt")))
                    {
                        result = $"SubCategories.nl.txt";
                    }
                }
            }
            catch
            {
            }
            return result;
        }


        /// <summary>
        /// Numbering starts at 1: NewFiles 1, UpdatedFiles 2, NewAndUpdatedFiles 3, NoModifications
        /// 4. An uninitialized value, 0, therefore matches no member.
        /// </summary>
        public enum SynchronizationStatus
        {
            NewFiles = 1,
            UpdatedFiles,
            NewAndUpdatedFiles,
            NoModifications
        }
        #endregion
    }

    #region private
    namespace XMLDataSellClases
    {
        /// <summary>
        /// Reverses CryptEncrypt.Encrypt and only succeeds with the same useHashing flag and
        /// resource key. Steps: Base64 decode, derive the key, decrypt with Triple DES in ECB mode
        /// with PKCS7 padding, then decode the bytes as UTF-8. Input that is not valid Base64
        /// throws FormatException. A wrong key or corrupt data usually throws
        /// CryptographicException when the padding is checked.
        /// </summary>
        public class CryptDecrypt
        {
            public static string Decrypt(string cipherString, bool useHashing)
            {
                byte[] keyArray;
                // Holds the decoded ciphertext bytes.
                byte[] toEncryptArray = Convert.FromBase64String(cipherString);
                string key = Resources.Crypto;

                // With hashing on, the key is the 16-byte MD5 digest of the key string, which
                // Triple DES accepts as a two-part key. Without hashing, the raw UTF-8 bytes must
                // already be a valid Triple DES key length, or setting Key throws.
                if (useHashing)
                {
                    MD5CryptoServiceProvider hashMd5 = new MD5CryptoServiceProvider();
                    keyArray = hashMd5.ComputeHash(Encoding.UTF8.GetBytes(key));
                    hashMd5.Clear();
                }
                else
                    keyArray = Encoding.UTF8.GetBytes(key);

                // ECB uses no IV, so nothing apart from the ciphertext has to be stored or passed
                // between Encrypt and Decrypt.
                TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider()
                {
                    Key = keyArray,
                    Mode = CipherMode.ECB,
                    Padding = PaddingMode.PKCS7
                };

                // TransformFinalBlock decrypts the whole buffer in one call and removes the PKCS7
                // padding.
                byte[] resultArray = tdes.CreateDecryptor().TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);

                tdes.Clear();
                return Encoding.UTF8.GetString(resultArray);
            }
        }

        public class CryptEncrypt
        {
            /// <summary>
            /// Encodes the text as UTF-8, pads it to whole 8-byte blocks, encrypts it, and returns
            /// Base64. Example: 5 ASCII characters become 5 bytes, padded to 8, then 12 Base64
            /// characters. Exactly 8 bytes gain a full padding block and become 16 bytes, then 24
            /// characters.
            /// </summary>
            public static string Encrypt(string toEncrypt, bool useHashing)
            {
                byte[] keyArray;
                byte[] toEncryptArray = Encoding.UTF8.GetBytes(toEncrypt);
                string key = Resources.Crypto;

                // Key derivation must match Decrypt exactly, including the useHashing value.
                if (useHashing)
                {
                    MD5CryptoServiceProvider hashMd5 = new MD5CryptoServiceProvider();
                    keyArray = hashMd5.ComputeHash(Encoding.UTF8.GetBytes(key));
                    hashMd5.Clear();
                }
                else
                    keyArray = Encoding.UTF8.GetBytes(key);

                TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider()
                {
                    Key = keyArray,
                    Mode = CipherMode.ECB,
                    Padding = PaddingMode.PKCS7
                };

                byte[] resultArray = tdes.CreateEncryptor().TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
                // Clear releases the provider's resources once the result has been produced.
                tdes.Clear();
                return Convert.ToBase64String(resultArray, 0, resultArray.Length);
            }
        }

        /// <summary>
        /// Plain record of a family file. Fields default to empty strings and false, and the
        /// parameterless constructor keeps those defaults.
        /// </summary>
        public class FamiliesForSalesDictionary
        {
            public string fileName = string.Empty;
            public string filePath = string.Empty;
            public bool copy = false;

            public FamiliesForSalesDictionary() { }
            public FamiliesForSalesDictionary(string fileName, string filePath, bool copy)
            {
                this.fileName = fileName;
                this.filePath = filePath;
                this.copy = copy;
            }
        }

        /// <summary>
        /// Pairs a token string with a Families payload, which is stored in the field named data.
        /// </summary>
        public class SellJason
        {
            public string token;
            public Families data;

            public SellJason() { }
            public SellJason(string token, Families families)
            {
                this.token = token;
                data = families;
            }
        }

    }

    namespace XMLDataClases
    {
        /// <summary>
        /// Both options default to true, and these defaults are used whenever no saved file can be
        /// read.
        /// </summary>
        public class BrowserOptionsFormSettings
        {
            public bool UpdateThumbnail = true, DeleteBackups = true;

            public BrowserOptionsFormSettings()
            {
            }


            /// <summary>
            /// Reads the settings file through the application-data helper. The as cast yields null
            /// when the result is missing or of another type, and a fresh default instance is
            /// returned in that case, so callers never get null.
            /// </summary>
            public static BrowserOptionsFormSettings Open()
            {
                var result = AppDomainUtils.ApplicationData.DeserializeXml(typeof(BrowserOptionsFormSettings),
                    SBGlobalConstants.File_BrowserOptionsFormSetting) as BrowserOptionsFormSettings;
                if (result == null)
                {
                    result = new BrowserOptionsFormSettings();
                }


                return result;
            }
            /// <summary>
            /// Writes this instance to the same file name that Open reads, replacing the saved
            /// values.
            /// </summary>
            public void Save()
            {
                AppDomainUtils.ApplicationData.SerializeXml(this, SBGlobalConstants.File_BrowserOptionsFormSetting);
            }
        }

        /// <summary>
        /// Holds one visibility flag. It is true unless the constructor argument sets it otherwise.
        /// </summary>
        public class CgTraderState
        {
            public bool ShowCgTrader = true;

            public CgTraderState()
            {
            }

            public CgTraderState(bool showCgTrader)
            {
                ShowCgTrader = showCgTrader;
            }
        }
    }
    #endregion
}
