/*
 * Reads image data from the running Sidexis NG application over its COM automation interface. It
 * walks from the active exam to its active image, finds a composite and then a component by their
 * NGTypeID property, and reads the component's BLOB elements into byte arrays: corrected raw
 * images, volume slices or a voxel mask. Each search helper returns a COM object that its caller
 * releases in a finally block, so ownership of a found composite or component passes to that
 * caller. Volume slices are gathered in the nested Volume class, which takes its sizes from the
 * volume description XML and can copy its slices into unmanaged memory for native code. While
 * loading, the Sidexis status bar shows a ten-character progress bar, and an optional
 * BackgroundWorker receives percentages and can cancel. Most public methods log failures through a
 * static logger and return null, an empty string or a fallback value instead of throwing.
 */
using System;
using System.Linq;
using System.Text;

using System.IO;
using System.Runtime.InteropServices;
using System.Reflection;
using System.ComponentModel;
using System.Windows;
using System.Xml;
using System.Globalization;
using System.Threading;


using NetSidexisNG;

using norvaLin.Utilities.Logging;
using NetNGOverlay;
using NetNGOptMan;



namespace Evvovik.Export
{
    /// <summary>
    /// Holds one COM reference to the Sidexis application for the lifetime of the instance, and
    /// every data method goes through it. When the parameterless constructor fails to connect, the
    /// reference stays null, so each later call fails inside its own try block and returns that
    /// method's empty result.
    /// </summary>
    public class SidexisInterface
    {

        #region ClassMembers

        /// <summary>
        /// Set through SetLocalization and used only for the prefix of the progress text. When it
        /// is null, the built-in English wording is used, and a null culture makes GetString look
        /// up the current UI culture.
        /// </summary>
        private System.Resources.ResourceManager resourceManager;
        private System.Globalization.CultureInfo resourceCulture;


        #region ValuesOfENUM_NGCOMPONENTTYPE

        /// <summary>
        /// Compared with the NGTypeID property by GetComposite and GetComponent. In the lookups
        /// below, the VOLUME composite is searched for the VOLUME_SLICE and VOXELMASK components,
        /// and the RAW composite for the CORRECTED_RAW_IMAGE component.
        /// </summary>
        private const string NGTYPEID_CORRECTED_RAW       = "{C45CDEF0-48FE-4516-89A7-000000000001}";
        private const string NGTYPEID_VOLUME              = "{C45CDEF0-48FE-4516-89A7-000000000002}";
        private const string NGTYPEID_RAW                 = "{C45CDEF0-48FE-4516-89A7-000000000004}";
        private const string NGTYPEID_PROJECTIONS         = "{C45CDEF0-48FE-4516-89A7-000000000005}";
        private const string NGTYPEID_CORRECTED_RAW_IMAGE = "{C45CDEF0-48FE-4516-89A7-000000000011}";
        private const string NGTYPEID_VOLUME_SLICE        = "{C45CDEF0-48FE-4516-89A7-000000000012}"; 

        private const string NGTYPEID_REP                 = "{C45CDEF0-48FE-4516-89A7-000000000013}";
        private const string NGTYPEID_RAW_IMAGE           = "{C45CDEF0-48FE-4516-89A7-000000000014}";
        private const string NGTYPEID_PROJECTION          = "{C45CDEF0-48FE-4516-89A7-000000000015}";

        /// <summary>
        /// Read only through the VOLUME composite, in GetVoxelMask.
        /// </summary>
        private const string NGTYPEID_VOXELMASK           = "{D6BA5EEA-DD2E-44F0-9C56-2F89BE7B7006}";


        //AufnahmeArt, SDMT
        private const string SD_TAKETYPE_XV_ID              = "XV";
        #endregion


        //CLSID
        private const string CLSID_GALAXIS = "{F575D35B-86B4-4245-9E67-29DA54AA46A2}";



        //Component Description Properties
        private const string NGDATADESCRIPTION              = "NGDataDescription";      //SzKey_vol_NGDataDescription

        
        //Component Extended Descriptions
        private const string NGTYPEID                     = "NGTypeID";               //SzKey_NGTypeID_ie          //"{C45CDEF0-48FE-4516-89A7-000000000002}" in enumeration is NGTYPEID_VOLUME
        //needed for filing a VOLUME
        private const string NGCOMPONENTID                = "NGComponentID";          //SzKey_NGComponentID_ie
        private const string NGCOMPONENTREF               = "NGComponentRef";


        
        //NGObject type for multidocument
        //PrjManObj-Exportieren
        private const string NGEXPORTID                   = "NGExportID";
        private const string NGDEVICE                     = "NGDEVICE";
        private const string NGSESSIONID                  = "NGSESSIONID";               //SzKey_NGSessionBaseName_ie
        private const string NGNOPARTIMG                  = "NGNOPARTIMG";               //SzKey_NGNOPARTIMG_ie       


        //Component
        private const int WM_USER = 1024;
        /// <summary>
        /// Message numbers built upward from WM_USER. With WM_USER at 1024 the offset is 1124, so
        /// NGEvent_Activated is 1125 and NGEvent_PostDataComplete is 1136.
        /// </summary>
        private const int NGEvent_SpecialOffset = WM_USER + 100;
        private const int NGEvent_Activated = NGEvent_SpecialOffset + 1;
        private const int NGEvent_Selected = NGEvent_SpecialOffset + 2;
        private const int NGEvent_Closing = NGEvent_SpecialOffset + 3;
        private const int NGEvent_DataChanged = NGEvent_SpecialOffset + 4;
        private const int NGEvent_Created = NGEvent_SpecialOffset + 5;
        private const int NGEvent_DataComplete = NGEvent_SpecialOffset + 6;
        private const int NGEvent_StartEditor = NGEvent_SpecialOffset + 7;
        private const int NGEvent_Cancel = NGEvent_SpecialOffset + 8;
        private const int NGEvent_PreDataComplete = NGEvent_SpecialOffset + 9;
        private const int NGEvent_PreDataCompletePostProc = NGEvent_SpecialOffset + 10;
        private const int NGEvent_PostDataCompletePostProc = NGEvent_SpecialOffset + 11;
        private const int NGEvent_PostDataComplete = NGEvent_SpecialOffset + 12;

        
        private const string NGEXTERNALIDTECHN            = "NGExternalIDTechn";

        private const string NGGENDER                     = "NGGender";
        private const string NGDENTIST                    = "NGDentist";              //SzKey_NGDentist_NUM_ie_name
        private const string NGPREGNANT                   = "NGPregnant";
        private const string NGRESPONSIBLE                = "NGResponsible";
        private const string NGREQUESTID                  = "NGRequestID";
        private const string NGSLIDASENDERID              = "NGSLIDASenderID";

        private const string NGDEVPLUGINDATA              = "NGDevicePluginData";
        private const string NGORIGIN                     = "NGOrigin";
        private const string NGPOSTPROCESSING             = "NGPostProcessing";
        private const string NGDOSEVALUES                 = "NGDoseValues";
        private const string NGPLUGINID                   = "NGPluginID";

        private const string CLSID_PLUGIN_GALILEOS          = "{BBDACF49-3A13-4494-AB47-AC92A7C69E29}";

        private const string NGSERIESID                   = "NGSeriesID";
        #endregion ClassMembers



        /// <summary>
        /// Used for ActiveExam, Language and StatusBar. Only the finalizer releases it.
        /// </summary>
        private NetSidexisNG.IApplication iApplication = null;

        /// <summary>
        /// Only the constructor that takes a worker sets this. When it is set, GetVolume reports a
        /// percentage before each slice it reads and stops when cancellation is pending.
        /// </summary>
        private BackgroundWorker backgroundWorker;

        /// <summary>
        /// Because the field is static, calling SetLogger on any instance changes logging for all
        /// instances. Every use checks for null first, so nothing is logged until a logger is set.
        /// </summary>
        public static norvaLin.Utilities.Logging.Logger logger;


        #region ClassMethods

        /// <summary>
        /// Connects while the object is being built and rethrows a failed connection as an
        /// exception whose InnerException holds the COM or type-loading error, unlike the
        /// parameterless constructor, which swallows it.
        /// </summary>
        public SidexisInterface(BackgroundWorker bw)
        {
            try
            {
                this.backgroundWorker = bw;

                // connect to Sidexis NG
                string otypename = "SIDEXISNG.Application";
                // This attaches to an already running instance through the running object table.
                // It fails when the program is not running, and the caller sees the wrapped
                // exception. The setting "SIDEXISNG.Application" names a type that stands in for it.
                string standIn = System.Configuration.ConfigurationManager.AppSettings[otypename];
                // In either branch the object must implement IApplication. Otherwise the cast
                // throws InvalidCastException, which ends in the catch below.
                this.iApplication = (NetSidexisNG.IApplication)(string.IsNullOrEmpty(standIn) ? Marshal.GetActiveObject(otypename) : Activator.CreateInstance(Type.GetType(standIn, true)));
            }
            catch (Exception e)
            {
                this.iApplication = null;

                // The wrapped exception reaches the caller, so construction fails instead of
                // leaving an instance with no application.
                throw new Exception("Error: could not connect to Sidexis COM-Interface.", e);
            }
        }
        /// <summary>
        /// Affects only the progress text written to the status bar. The resource key
        /// StatusLoadData supplies the words placed before the bar.
        /// </summary>
        public void SetLocalization(System.Resources.ResourceManager rm, System.Globalization.CultureInfo cu)
        {
            this.resourceManager = rm;
            this.resourceCulture = cu;        
        }

        /// <summary>
        /// Makes the same connection as the other constructor but swallows a failure, leaving
        /// iApplication null. No worker is set here, so progress appears only on the status bar.
        /// </summary>
        public SidexisInterface()
        {
            try
            {
                // connect to Sidexis NG
                // The setting "SIDEXISNG.Application" names a type that stands in for the running object.
                string standIn = System.Configuration.ConfigurationManager.AppSettings["SIDEXISNG.Application"];
                this.iApplication = (NetSidexisNG.IApplication)(string.IsNullOrEmpty(standIn) ? Marshal.GetActiveObject("SIDEXISNG.Application") : Activator.CreateInstance(Type.GetType(standIn, true)));
            }
            catch (Exception ex)
            {
                this.iApplication = null;

                ex.GetType();
            }
        }

        /// <summary>
        /// Clears the status text that the loading methods write and releases the application
        /// reference. COM failures are swallowed, because an exception that escapes a finalizer
        /// ends the process.
        /// </summary>
        ~SidexisInterface()
        {
            try
            {
                if (iApplication != null)
                {
                    this.iApplication.StatusBar = "";
                    Marshal.ReleaseComObject(this.iApplication);
                }
            }
            catch (Exception ex)
            {
                ex.GetType();
            }
        }


        public void SetLogger(norvaLin.Utilities.Logging.Logger log)
        {
            logger = log;
        }

        /// <summary>
        /// Gets the user-defined plugin directory, such as "X:\Program Files\SiDEXIS 2\System\Plugin"
        /// </summary>
        /// <returns>user-defined directory, empty string on error</returns>
        public string GetCentralPluginDir(string clsid, string requestName)
        {
            // Creates a fresh OptionsManager for this one query and releases it afterwards. Any
            // failure is logged and gives an empty string. That includes an unregistered ProgID,
            // where GetTypeFromProgID yields null and CreateInstance then throws.
            try
            {
                string typeName = "SIDEXISNG.OptionsManager";
                // The setting "SIDEXISNG.OptionsManager" names a type that stands in for the COM server.
                string standIn = System.Configuration.ConfigurationManager.AppSettings[typeName];
                Type t = string.IsNullOrEmpty(standIn) ? System.Type.GetTypeFromProgID(typeName) : System.Type.GetType(standIn, true);
                NetNGOptMan.IOptionsManager optionsManager = (NetNGOptMan.IOptionsManager)Activator.CreateInstance(t);

                // get path from options
                string centralPluginDir = optionsManager.get_CentralPluginDirectory(clsid, requestName);

                // Releases only a runtime-callable wrapper. A managed type named in the app
                // setting is not a COM object, and ReleaseComObject would throw for it.
                if (Marshal.IsComObject(optionsManager))
                    Marshal.ReleaseComObject(optionsManager);

                return centralPluginDir;
            }
            catch (Exception ex)
            {
                if (logger != null)
                {
                    logger.Error("Error in SidexisInterface::GetCentralPluginDir: " + ex.Message);
                }
                return "";
            }
        }

        /// <summary>
        /// Gets the user-defined log directory, such as "X:\ProgramData\SiDEXIS 2\log"
        /// </summary>
        /// <returns>user-defined log directory</returns>
        public string GetLogDir()
        {
            // Never throws. An empty LogPath option and any failure both give the folder of the
            // executing assembly plus a log subfolder: an assembly in D:\Tools yields
            // D:\Tools\log.
            try
            {
                string typeName = "SIDEXISNG.OptionsManager";
                // The setting "SIDEXISNG.OptionsManager" names a type that stands in for the COM server.
                string standIn = System.Configuration.ConfigurationManager.AppSettings[typeName];
                Type t = string.IsNullOrEmpty(standIn) ? System.Type.GetTypeFromProgID(typeName) : System.Type.GetType(standIn, true);
                NetNGOptMan.IOptionsManager optionsManager = (NetNGOptMan.IOptionsManager)Activator.CreateInstance(t);

                // get path from options
                string logDir = optionsManager.GetOption("LogPath", "");

                if (Marshal.IsComObject(optionsManager))
                    Marshal.ReleaseComObject(optionsManager);


                // An empty option means no log path is configured, so the same fallback as in the
                // catch below is used.
                if (logDir == "")
                {
                    logDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\log";
                    return logDir;
                }

                return logDir;
            }
            catch (Exception)
            {
                string logDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\log";
                return logDir;
            }
        }






        /// <summary>
        /// Treats Language as a culture identifier, so 1033 gives en-US. If the value is invalid,
        /// the CultureInfo constructor throws. That case, like a missing connection, returns the
        /// calling thread's UI culture.
        /// </summary>
        public System.Globalization.CultureInfo GetCultureInfo()
        {
            try
            {
                int lang = iApplication.Language;

                System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo(lang);

                return ci;
            }
            catch (Exception ex)
            {
                if (logger != null)
                {
                    logger.Error("Exception in SidexisInterface::GetCultureInfo: " + ex.Message);
                }
                return System.Threading.Thread.CurrentThread.CurrentUICulture;
            }

        }


        /// <summary>
        /// gets a Composite by its type id
        /// <param name="ngTypeID">the type id of the composite, i.e. "{C45CDEF0-48FE-4516-89A7-000000000002}"</param>
        /// </summary>
        private NetNGOverlay.IComposite GetComposite(NetNGOverlay.IComposites composites, string ngTypeID)
        {
            // Searches in index order and returns the first composite whose NGTypeID equals
            // ngTypeID unreleased, so the caller must release it. Each composite that does not
            // match is released at once. The string comparison is ordinal, so an id that differs
            // only in letter case does not match. The collection itself is left for the caller to
            // release.
            int i;
            for (i = 0; i < composites.Count; i++)
            {
                NetNGOverlay.IComposite composite = (NetNGOverlay.IComposite)composites[i];
                (composite).get_Prop(NGTYPEID);
                if ((composite).get_Prop(NGTYPEID) != ngTypeID)
                {
                    if (Marshal.IsComObject(composite))
                        Marshal.ReleaseComObject(composite);
                    continue;
                }

                return composite;
            }

            // A missing type is signalled by throwing. Callers rely on that to reach their catch
            // block and return their empty result.
            string err = "Warning in SidexisInterface::GetComposite: could not find composite with type id '" + ngTypeID + "'";
            if (logger != null)
            {
                logger.Error(err);
            }
            throw new Exception(err);
        }


        
        /// <summary>
        /// gets a Component by its type id from the component array of a composite
        /// <param name="ngTypeID">the type id of the component, i.e. "{C45CDEF0-48FE-4516-89A7-000000000012}"</param>
        /// </summary>
        private NetNGOverlay.IComponent GetComponent(NetNGOverlay.IComposite composite, string ngTypeID)
        {
            // The Components collection is read once and released on both the found and the
            // not-found path. The returned component belongs to the caller.
            NetNGOverlay.IComponents components = (NetNGOverlay.IComponents)composite.Components;
            if (components == null)
            {
                // Throws a bare exception with no message of its own; callers catch it and log its
                // default message.
                throw new Exception();
            }

            int i;
            for (i = 0; i < components.Count; i++)
            {
                NetNGOverlay.IComponent component = (NetNGOverlay.IComponent)components[i];
                if (component == null)
                {
                    Marshal.ReleaseComObject(component);
                    continue;
                }

                // Uses the same ordinal, first-match rule as GetComposite.
                if (component.get_Prop(NGTYPEID) != ngTypeID)
                {
                    if (Marshal.IsComObject(component))
                        Marshal.ReleaseComObject(component);
                    continue;
                }

                if (Marshal.IsComObject(components))
                    Marshal.ReleaseComObject(components);
                return component;
            }

            if (Marshal.IsComObject(components))
                Marshal.ReleaseComObject(components);


            string err = "Warning in SidexisInterface::GetComponent: could not find component with type id '" + ngTypeID + "'";
            if (logger != null)
            {
                logger.Error(err);
            }
            throw new Exception(err);
        }


        /// <summary>
        /// Get the raw real image from its BLOB-Element in the "corrected raw images" component.
        /// </summary>
        public byte[] GetActiveCorrectedRawImage(int index)
        {
            // Walks from the application to the active exam and then to its active image, and
            // hands that image to GetCorrectedRawImage. A null at either step returns null without
            // reading anything. Both references are released in the finally block on every path.
            NetNGOverlay.IExam exam = null;
            NetNGOverlay.IImage visit = null;

            try
            {
                exam = (NetNGOverlay.IExam)iApplication.ActiveExam;
                if (exam == null)
                {
                    return null;
                }


                visit = (NetNGOverlay.IImage)exam.ActiveImage;
                if (visit == null)
                {
                    return null;
                }

                // visit is passed by reference, but GetCorrectedRawImage does not reassign it, so
                // the finally block here releases the same image it obtained.
                return GetCorrectedRawImage(ref visit, index);
            }
            catch (Exception ex)
            {
                if (logger != null)
                {
                    logger.Error("Exception in SidexisInterface::GetActiveCorrectedRawImage: " + ex.Message);
                }
                return null;
            }
            finally
            {
                try
                {
                    if (visit != null)
                    {
                        Marshal.ReleaseComObject(visit);
                    }
                    if (exam != null)
                    {
                        Marshal.ReleaseComObject(exam);
                    }
                }
                catch (Exception ex)
                {
                    ex.GetType();
                }
            }

        }

        /// <summary>
        /// Gets the corrected raw image of an image object by index.
        /// (the corrected raw image is also referred to as "processed raw image" in the technical documentation
        /// of the GalaxisInterface-DLL)
        /// </summary>
        private byte[] GetCorrectedRawImage(ref NetNGOverlay.IImage image, int index)
        {
            // Goes from the RAW composite to the CORRECTED_RAW_IMAGE component and then to the
            // BLOB at index, which is a zero-based position among that component's BLOBs. Any
            // failure along the way, including a missing composite or component, is logged and
            // gives null.
            NetNGOverlay.IComponent component = null;
            NetNGOverlay.IComposite composite = null;
            NetNGOverlay.IComposites composites = null;
            NetNGOverlay.BLOBs      blobs = null;
            NetNGOverlay.BLOB       blob = null;
            
            try
            {
                composites = (NetNGOverlay.IComposites)image.Composites;
                if (composites == null)
                {
                    return null;
                }

                composite = GetComposite(composites, NGTYPEID_RAW);
                component = GetComponent(composite, NGTYPEID_CORRECTED_RAW_IMAGE);

                // The BLOBs collection is read only for its count in the progress text. The image
                // itself comes from get_BLOB below.
                blobs = (NetNGOverlay.BLOBs)component.BLOBs;
                if (blobs == null)
                {
                    return null;
                }

                //report progress "corrected raw reading/loading image"
                string statusText = "Loading corrected raw images";
                // The localized prefix replaces the English default only when SetLocalization has
                // supplied a resource manager.
                if(resourceManager != null)
                {
                    statusText = resourceManager.GetString("StatusLoadData", resourceCulture);
                }
                statusText += " ";
                // Progress is measured against ten times the BLOB count. Index 5 of 10 BLOBs gives
                // 500 / 100 = 5, so j from 0 to 5 writes six bars and four dots. With no BLOBs the
                // division throws, and the catch returns null.
                int barsPercent = (index * 100) / (blobs.Count * 10);
                int j;
                for (j = 0; j < 10; j++)
                {
                    if (j <= barsPercent)
                    {
                        statusText += "|";
                    }
                    else
                    {
                        statusText += ".";
                    }
                }
                // Writes the bar before reading. The text stays after the method returns, because
                // only GetVolume and the finalizer clear it.
                iApplication.StatusBar = statusText;


                // get the real image
                blob = (NetNGOverlay.BLOB)component.get_BLOB(index);
                if (blob == null)
                {
                    return null;
                }

                object obj = null;
                // GetData fills a variant passed by reference. Unless it holds a byte array, the
                // cast below throws InvalidCastException, which ends in the catch with null.
                blob.GetData(ref obj);

                // The BLOB is released as soon as its data is taken, because the finally block
                // does not release blob.
                if (Marshal.IsComObject(blob))
                    Marshal.ReleaseComObject(blob);

                byte[] bytes = (byte[])obj;

                

                return bytes;
            }
            catch (Exception ex)
            {
                if (logger != null)
                {
                    logger.Error("Exception in SidexisInterface::GetCorrectedRawImage with image: " + ex.Message);
                }
                return null;
            }
            finally
            {
                try
                {
                    // An exception from one release skips the remaining releases. It is swallowed
                    // so that it cannot replace the method's return value.
                    if (component != null)
                    {
                        Marshal.ReleaseComObject(component);
                    }
                    if (blobs != null)
                    {
                        Marshal.ReleaseComObject(blobs);
                    }
                    if (composite != null)
                    {
                        Marshal.ReleaseComObject(composite);
                    }
                    if (composites != null)
                    {
                        Marshal.ReleaseComObject(composites);
                    }
                }
                catch(Exception ex)
                {
                    ex.GetType();
                }
            }
        }

        /// <summary>
        /// Returns the NGDataDescription text of the volume slice component in the active image's
        /// VOLUME composite. Volume.ParseXML later reads VolSizeX/Y/Z and VoxelSizeX/Y/Z from this
        /// text. A missing exam, image or composites collection, and any exception, give an empty
        /// string.
        /// </summary>
        public string GetVolumeDataDescription()
        {
            NetNGOverlay.IExam exam = null;
            NetNGOverlay.IImage visit = null;
            NetNGOverlay.IComponent component = null;
            NetNGOverlay.IComposite composite = null;
            NetNGOverlay.IComposites composites = null;

            try
            {
                exam = (NetNGOverlay.IExam)iApplication.ActiveExam;
                if (exam == null)
                {
                    return "";
                }

                visit = (NetNGOverlay.IImage)exam.ActiveImage;
                if (visit == null)
                {
                    return "";
                }
                
                composites = (NetNGOverlay.IComposites)visit.Composites;
                if (composites == null)
                {
                    return "";
                }

                // Uses the same composite and component as GetVolume, so the description and the
                // slice BLOBs come from one component.
                composite = GetComposite(composites, NGTYPEID_VOLUME);
                component = GetComponent(composite, NGTYPEID_VOLUME_SLICE);
                
                string desc = component.get_Prop(NGDATADESCRIPTION);

                
                return desc;
            }
            catch (Exception ex)
            {
                if (logger != null)
                {
                    logger.Error("Exception in SidexisInterface::GetVolumeDataDescription: " + ex.Message);
                }
                return "";
            }
            finally
            {
                try
                {
                    if (component != null)
                    {
                        Marshal.ReleaseComObject(component);
                    }
                    if (composite != null)
                    {
                        Marshal.ReleaseComObject(composite);
                    }
                    if (composites != null)
                    {
                        Marshal.ReleaseComObject(composites);
                    }
                    if (visit != null)
                    {
                        Marshal.ReleaseComObject(visit);
                    }
                    if (exam != null)
                    {
                        Marshal.ReleaseComObject(exam);
                    }
                }
                catch (Exception ex)
                {
                    ex.GetType();
                }    
            }

        }

        /// <summary>
        /// Performs the same lookup on an image the caller supplies. The image is not released
        /// here, so ownership stays with the caller.
        /// </summary>
        public string GetVolumeDataDescription(NetNGOverlay.IImage image)
        {
            NetNGOverlay.IComponent component = null;
            NetNGOverlay.IComposite composite = null;
            NetNGOverlay.IComposites composites = null;

            try
            {
                composites = (NetNGOverlay.IComposites)image.Composites;
                if (composites == null)
                {
                    return "";
                }

                composite = GetComposite(composites, NGTYPEID_VOLUME);
                component = GetComponent(composite, NGTYPEID_VOLUME_SLICE);

                string desc = component.get_Prop(NGDATADESCRIPTION);


                return desc;
            }
            catch (Exception ex)
            {
                if (logger != null)
                {
                    logger.Error("Exception in SidexisInterface::GetVolumeDataDescription: " + ex.Message);
                }
                return "";
            }
            finally
            {
                try
                {
                    if (component != null)
                    {
                        Marshal.ReleaseComObject(component);
                    }
                    if (composite != null)
                    {
                        Marshal.ReleaseComObject(composite);
                    }
                    if (composites != null)
                    {
                        Marshal.ReleaseComObject(composites);
                    }
                
                }
                catch (Exception ex)
                {
                    ex.GetType();
                }    
            }
        }
        
        /// <summary>
        /// Does the same exam and image walk as GetActiveCorrectedRawImage, then delegates to the
        /// private GetVolume. Cancellation through the worker and any failure both return null.
        /// </summary>
        public Volume GetActiveVolume(int zbinning)
        {
            NetNGOverlay.IExam exam = null;
            NetNGOverlay.IImage visit = null;

            try
            {
                exam = (NetNGOverlay.IExam)iApplication.ActiveExam;
                if (exam == null)
                {
                    return null;
                }

                visit = (NetNGOverlay.IImage)exam.ActiveImage;
                if (visit == null)
                {
                    return null;
                }

                // The image reference is released in the finally block only after GetVolume has
                // finished with it.
                return GetVolume(ref visit, zbinning);
            }
            catch (Exception ex)
            {
                if (logger != null)
                {
                    logger.Error("Exception in SidexisInterface::GetActiveVolume: " + ex.Message);
                }
                return null;
            }
            finally
            {
                try
                {
                    if (visit != null)
                    {
                        Marshal.ReleaseComObject(visit);
                    }
                    if (exam != null)
                    {
                        Marshal.ReleaseComObject(exam);
                    }
                }
                catch (Exception ex)
                {
                    ex.GetType();
                }
            }

        }

        // The takeframe forms read the image Sidexis has active: Sidexis hands the plug-in the
        // takeframe of that image (ExportLib3D.SetSourceVolume) and keeps it active while exporting.

        public bool CheckCorrectedRawImages(int takeFrameId)
        {
            // True when the first corrected raw image of the active image can be read. The check
            // reads and discards that whole BLOB and leaves a progress bar on the status line.
            return GetActiveCorrectedRawImage(0) != null;
        }

        public string GetVolumeDataDescription(int takeFrameId)
        {
            return GetVolumeDataDescription();
        }

        /// <summary>
        /// index counts among the corrected raw image BLOBs of the active image, as in
        /// GetCorrectedRawImage.
        /// </summary>
        public byte[] GetCorrectedRawImage(int takeFrameId, int index)
        {
            return GetActiveCorrectedRawImage(index);
        }

        /// <summary>
        /// The takeframe's volume (volumeIndex 0: a takeframe holds one), every zbinning-th slice read.
        /// </summary>
        public Volume GetVolume(int takeFrameId, int volumeIndex, int zbinning)
        {
            return GetActiveVolume(zbinning);
        }

        /// <summary>
        /// The MAR voxel mask stored with the volume, or null when there is none.
        /// </summary>
        public byte[] GetVoxelMask(int takeFrameId)
        {
            // Follows the VOLUME composite to the VOXELMASK component and returns its first BLOB.
            // Any null along the way, or a missing composite or component, surfaces as an
            // exception and gives null, logged at debug level. GetComposite or GetComponent will
            // already have logged a missing type as an error.
            try
            {
                NetNGOverlay.IExam exam = (NetNGOverlay.IExam)iApplication.ActiveExam;
                NetNGOverlay.IImage visit = (NetNGOverlay.IImage)exam.ActiveImage;
                NetNGOverlay.IComposite composite = GetComposite((NetNGOverlay.IComposites)visit.Composites, NGTYPEID_VOLUME);
                NetNGOverlay.IComponent component = GetComponent(composite, NGTYPEID_VOXELMASK);
                NetNGOverlay.BLOB blob = (NetNGOverlay.BLOB)component.get_BLOB(0);
                object obj = null;
                blob.GetData(ref obj);
                return (byte[])obj;
            }
            catch (Exception ex)
            {
                if (logger != null)
                {
                    logger.Debug("No voxel mask in SidexisInterface::GetVoxelMask: " + ex.Message);
                }
                return null;
            }
        }

        /// <summary>
        /// Reads the volume slice BLOBs of image into a new Volume, one BLOB every zbinning slices,
        /// and fills each skipped slot with the last slice read. With 7 BLOBs and zbinning 3 it
        /// reads BLOBs 0, 3 and 6. Slices 0 to 2 share BLOB 0 and slices 3 to 5 share BLOB 3, while
        /// slice 6 gets BLOB 6 alone because the inner loop stops at the BLOB count.
        /// </summary>
        private Volume GetVolume(ref NetNGOverlay.IImage image, int zbinning)
        {
            Volume volume = null;
            NetNGOverlay.IComponent volumeComponent = null;
            NetNGOverlay.IComposite composite = null;
            NetNGOverlay.IComposites composites = null;
            NetNGOverlay.BLOBs      blobs = null;
            NetNGOverlay.BLOB       blob = null;
            try
            {
                composites = (NetNGOverlay.IComposites)image.Composites;
                if (composites == null)
                {
                    return null;
                }

                composite = GetComposite(composites, NGTYPEID_VOLUME);
                volumeComponent = GetComponent(composite, NGTYPEID_VOLUME_SLICE);

                blobs = (NetNGOverlay.BLOBs)volumeComponent.BLOBs;
                if(blobs == null)
                {
                    return null;
                }
                
                // blobCount is read once, and it bounds both the outer loop and the filling of
                // skipped slots.
                int blobCount = blobs.Count;
                int totalImagesLoaded = 0;
                int zstep = zbinning;

                volume = new Volume();
                // The description must be set before the first SetSliceBlob, which parses it to
                // size the slice array. An empty description makes that parse throw, and the catch
                // returns null.
                volume.volumeXml = GetVolumeDataDescription(image);

                for (int i = 0; i < blobCount; i += zstep)
                {
                    //report progress "reading/loading image"
                    int per = i * 100 / blobs.Count;
                    // Per-slice progress: BLOB 45 of 100 gives 45 percent and 45 / 10 = 4, so j
                    // from 0 to 4 writes five bars and five dots. Since i stays below the count,
                    // the reported value never reaches 100.
                    string statusText = "Loading volume";
                    if (resourceManager != null)
                    {
                        statusText = resourceManager.GetString("StatusLoadData", resourceCulture);
                    }
                    statusText += " ";
                    int j;
                    for (j = 0; j < 10; j++)
                    {
                        if (j <= (per/10))
                        {
                            statusText += "|";
                        }
                        else
                        {
                            statusText += ".";
                        }

                    }
                    iApplication.StatusBar = statusText;
                    // ReportProgress throws InvalidOperationException if the worker was not set to
                    // report progress, which ends in the catch with null. A pending cancellation
                    // returns null, and the partial volume is discarded.
                    if (backgroundWorker != null)
                    {
                        backgroundWorker.ReportProgress(per);
                        if (backgroundWorker.CancellationPending)
                        {
                            return null;
                        }
                    }
                    
  
                    

                    blob = (NetNGOverlay.BLOB)volumeComponent.get_BLOB(i);
                    // A missing BLOB leaves its slot and the following zbinning - 1 slots
                    // unfilled.
                    if (blob == null)
                    {
                        continue;
                    }

                    object obj = null;
                    // GetData fills the variant by reference; a variant that does not hold a byte
                    // array makes the cast below throw, which ends in null.
                    blob.GetData(ref obj);

                    if (Marshal.IsComObject(blob))
                        Marshal.ReleaseComObject(blob);

                    byte[] bytes = (byte[])obj;

                    // Slice indices equal BLOB indices, so the slice count taken from VolSizeZ
                    // must cover blobCount. Otherwise SetSliceBlob throws
                    // IndexOutOfRangeException, and the method returns null.
                    volume.SetSliceBlob(i, bytes);

                    // Every filled slot holds the same byte array rather than a copy, so writing
                    // into one slice changes every slice filled from that BLOB.
                    for (int k = 1; k < zbinning && (i + k) < blobCount; ++k)
                    {
                        volume.SetSliceBlob(i + k, bytes);
                    }

                    ++totalImagesLoaded;
                }

                return volume;
            }
            catch (Exception ex)
            {
                if (logger != null)
                {
                    logger.Error("Exception in SidexisInterface::GetVolume: " + ex.Message);
                }
                return null;
            }
            finally
            {
                // Clears the progress text on every exit, including cancellation and errors,
                // before the wrappers are released.
                iApplication.StatusBar = "";
                try
                {
                    if (volumeComponent != null)
                    {
                        Marshal.ReleaseComObject(volumeComponent);
                    }
                    if (blobs != null)
                    {
                        Marshal.ReleaseComObject(blobs);
                    }
                    if (composite != null)
                    {
                        Marshal.ReleaseComObject(composite);
                    }
                    if (composites != null)
                    {
                        Marshal.ReleaseComObject(composites);
                    }
                }
                catch (Exception ex)
                {
                    ex.GetType();
                }    
            }

        }


        #endregion ClassMethods





        #region HelpClass
        
        /// <summary>
        /// Holds the slices of one volume, sized from the description XML. width, height and count
        /// stay -1 until the first SetSliceBlob or GetUnmanagedSlices parses volumeXml.
        /// </summary>
        public class Volume
        {
            public string volumeXml;
            public byte[][] slices = null;

            public int width = -1;
            public int height = -1;
            public int count = -1; //i <= 0 indicates uninitialized 

            /// <summary>
            /// Filled from VoxelSizeX/Y/Z by ParseXML and left at 0 until then.
            /// </summary>
            public double voxelsizeX;
            public double voxelsizeY;
            public double voxelsizeZ;



            /// <summary>
            /// Takes the first element of each tag anywhere in the document. A missing tag makes
            /// Item(0) null and throws NullReferenceException. Sizes go through Convert.ToInt32
            /// with the current culture, while voxel sizes are parsed with the invariant culture,
            /// so a value such as 0.125 reads the same under any locale.
            /// </summary>
            private void ParseXML()
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(this.volumeXml);

                this.width = Convert.ToInt32( doc.GetElementsByTagName("VolSizeX").Item(0).InnerText );
                this.height = Convert.ToInt32( doc.GetElementsByTagName("VolSizeY").Item(0).InnerText );
                this.count = Convert.ToInt32( doc.GetElementsByTagName("VolSizeZ").Item(0).InnerText );

                this.voxelsizeX = Double.Parse(doc.GetElementsByTagName("VoxelSizeX").Item(0).InnerText, NumberStyles.Any, CultureInfo.InvariantCulture);
                this.voxelsizeY = Double.Parse(doc.GetElementsByTagName("VoxelSizeY").Item(0).InnerText, NumberStyles.Any, CultureInfo.InvariantCulture);
                this.voxelsizeZ = Double.Parse(doc.GetElementsByTagName("VoxelSizeZ").Item(0).InnerText, NumberStyles.Any, CultureInfo.InvariantCulture);

            }

            /// <summary>
            /// Returns the stored array itself, which may be shared with neighbouring slices filled
            /// by z-binning, or null for an unfilled slot. It throws if no slice has been set yet.
            /// </summary>
            public byte[] GetSliceBlob(int sliceNum)
            {
                return this.slices[sliceNum];
            }

            /// <summary>
            /// <param name="blob">one byte = 8bits per pixel</param>
            /// </summary>
            public void SetSliceBlob(int sliceNum, byte[] blob)
            {
                // Parses lazily on the first call. The array is created once count is known. It is
                // recreated, dropping the slices already stored, only when its length no longer
                // matches count.
                if (this.count <= 0)
                {
                    this.ParseXML();
                }

                if (this.slices == null || this.slices.Length != this.count)
                {
                    this.slices = new byte[this.count][];
                }

                this.slices[sliceNum] = blob;
            
            }

            /// <summary>
            /// Copies every slice into its own HGlobal buffer of width * height * 2 bytes, that is
            /// 16-bit pixels, and returns an HGlobal array of count pointers to those buffers; 512
            /// x 512 gives 524288 bytes per slice. A slice that is shorter than that, or null,
            /// makes Marshal.Copy throw. The caller owns all of this memory and must pass the
            /// returned pointer to ReleaseUnmanagedSlices.
            /// </summary>
            public IntPtr GetUnmanagedSlices()
            {
                if (this.count <= 0)
                {
                    this.ParseXML();
                }

                IntPtr[] unmanageArray = new IntPtr[this.count];

                for (int i = 0; i < this.count; ++i)
                {
                    byte[] managedArray = this.slices[i];

                    unmanageArray[i] = Marshal.AllocHGlobal(this.width * this.height * sizeof(UInt16));
                    Marshal.Copy(managedArray, 0, unmanageArray[i], this.width * this.height * sizeof(UInt16));
                }

                // Marshal.SizeOf(IntPtr) is 4 or 8 bytes depending on process bitness, so the
                // block matches a native pointer array.
                IntPtr ptr = Marshal.AllocHGlobal(this.count * Marshal.SizeOf(typeof(IntPtr)));

                Marshal.Copy(unmanageArray, 0, ptr, this.count);

                return ptr;
            }

            /// <summary>
            /// Reads the count slice pointers back from the block, frees each one, then frees the
            /// block itself. count must still be the value GetUnmanagedSlices used, and each
            /// pointer array must be passed here exactly once.
            /// </summary>
            public void ReleaseUnmanagedSlices(IntPtr unmanagedArrayPtr)
            {
                IntPtr[] unmanageArray = new IntPtr[this.count];

                Marshal.Copy(unmanagedArrayPtr, unmanageArray, 0, this.count);

                for (int i = 0; i < this.count; ++i)
                {
                    Marshal.FreeHGlobal(unmanageArray[i]);
                }

                Marshal.FreeHGlobal(unmanagedArrayPtr);
            }


        }
        



        public enum NGType
        {
            NGTake = 1,
            NGExam = 10,
        };

        #endregion HelpClass
    
    }
}
