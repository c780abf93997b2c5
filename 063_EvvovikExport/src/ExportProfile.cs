/*
 * Holds one export profile: the reconstruction settings that VolumeReconstruction reads to turn a
 * take frame into an exported volume. Fields map to XML attributes and elements for serialization,
 * except crop, which is marked XmlIgnore. The static dResolution table turns a Resolution value
 * into a voxel size by its integer index. Name adds the scanner prefix only while the static
 * showScanner flag is set.
 */
using System;
using System.Xml.Serialization;
using norvaLin.Services.Reconstruction.FBP;

namespace Evvovik.Export
{
    public class ExportProfile : ICloneable
    {
        public enum Scanner
        {
            UNKNOWN = 0,
            GALILEOS = 1,
            JALNOTRA = 2,
            MAX_SCANNER = 3
        }

        /// <summary>
        /// Each value's integer is the index into dResolution, so entries must stay in step with
        /// that table; RESOLUTION_ORIGINAL maps to the -1.0 entry and makes VolumeReconstruction
        /// keep the frame's own voxel geometry.
        /// </summary>
        public enum Resolution
        {
            RESOLUTION_01 = 0,
            RESOLUTION_016 = 1,
            RESOLUTION_02 = 2,
            RESOLUTION_03 = 3,
            RESOLUTION_04 = 4,
            RESOLUTION_05 = 5,
            RESOLUTION_ORIGINAL = 6
        }

        [XmlAttribute("name")]
        public string name = "unknown";
        [XmlAttribute("scanner")]
        public Scanner scanner;
        [XmlAttribute("template")]
        public string template = "custom";
        [XmlAttribute("keywords")]
        public string keywords = "";


        [XmlElement("Resolution")]
        public Resolution resolution = Resolution.RESOLUTION_03;
        /// <summary>
        /// Six fractions of the original volume as min/max pairs for X, Y and Z; SetSettings
        /// requires each pair ordered and within [0,1]. Not serialized, so a deserialized profile
        /// keeps the full 0..1 range.
        /// </summary>
        [XmlIgnore]
        public double[] crop = new double[] { 0, 1, 0, 1, 0, 1 };

        [XmlElement("FilterDescription")]
        public string filterDescription = "SM:0.1";
        [XmlElement("PaddingMode")]
        public FBPLibParams.EPaddingMode paddingMode = FBPLibParams.EPaddingMode.LocalAdaptive;
        [XmlElement("VerticalBinning")]
        public bool verticalBinning = false;
        [XmlElement("RawBinning")]
        public bool rawBinning = false;
        [XmlElement("ParkerWeighting")]
        public bool parkerWeighting = true;
        [XmlElement("ParkerGradientCorrection")]
        public bool parkerGradientCorrection = true;

        [XmlElement("VolNormMin")]
        public int volNormMin = -400;
        [XmlElement("VolNormMax")]
        public int volNormMax = 1550;
        /// <summary>
        /// Shifts the normalisation window and the CO filter values in VolumeReconstruction, only
        /// while contrastOptimization is on.
        /// </summary>
        [XmlElement("ValueShift")]
        public int valueShift = 0;
        [XmlElement("VoxelCropNumber")]
        public double voxelCropNumber = 0.5;
        [XmlElement("ContrastOptimization")]
        public bool contrastOptimization = true;
        [XmlElement("MetalArtifactReduction")]
        public bool metalArtifactReduction = true;
        /// <summary>
        /// Output samples are shifted left by bitsStored - 12 bits, e.g. 16 gives a shift of 4.
        /// </summary>
        [XmlElement("BitsStored")]
        public int bitsStored = 12;



        /// <summary>
        /// Indexed by (int)Resolution: RESOLUTION_03 (3) gives 0.3.
        /// </summary>
        public static double[] dResolution = { 0.1, 0.16, 0.2, 0.3, 0.4, 0.5, -1.0 };
        public static bool showScanner = false;

        [XmlIgnore]
        public string Name
        {
            get
            {
                if (showScanner)
                {
                    // With scanner JALNOTRA and name "custom" this yields "JALNOTRA: custom".
                    return scanner + ": " + name;

                }
                else
                {
                    return name;
                }
            }
        }

        /// <summary>
        /// Copies the template's values field by field into this instance; fields not listed here,
        /// including crop and parkerGradientCorrection, keep their current values.
        /// </summary>
        public void SetFromTemplate(ExportProfile temp) {
 	       name = temp.name;
           scanner = temp.scanner;
           template = temp.template;
           keywords = temp.keywords;
           resolution = temp.resolution;
           filterDescription = temp.filterDescription;
           paddingMode = temp.paddingMode;
           verticalBinning = temp.verticalBinning ;
           rawBinning = temp.rawBinning ;
           parkerWeighting = temp.parkerWeighting ;
           volNormMin = temp.volNormMin ;
           volNormMax = temp.volNormMax ;
           valueShift = temp.valueShift ;
           contrastOptimization = temp.contrastOptimization ;
           metalArtifactReduction = temp.metalArtifactReduction;
           bitsStored = temp.bitsStored ;
           voxelCropNumber = temp.voxelCropNumber ;
        }

        /// <summary>
        /// MemberwiseClone is a shallow copy, so the clone and the original share the same crop
        /// array instance.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
