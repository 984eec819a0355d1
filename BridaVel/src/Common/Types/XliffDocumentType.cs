/*
 * Names document formats as a serializable data-contract enum, with each member marked EnumMember
 * so data contracts carry it by name. Values are implicit and follow declaration order from
 * UNKNOWN = 0, so XML is 1 and WPML is 25, and inserting a member shifts the number of every later
 * one.
 */
using System;
using System.Runtime.Serialization;

namespace BridaVel.Common.Types
{
    [Serializable]
    [DataContract()]
    public enum XliffDocumentType
    {
        [EnumMember()]
        UNKNOWN,
        [EnumMember()]
        XML,
        [EnumMember()]
        HTML,
        [EnumMember()]
        IDML,
        [EnumMember()]
        INX,
        [EnumMember()]
        DITA,
        [EnumMember()]
        MIF,
        [EnumMember()]
        XLSX,
        [EnumMember()]
        XLS,
        [EnumMember()]
        DOCX,
        [EnumMember()]
        DOC,
        [EnumMember()]
        RTF,
        [EnumMember()]
        RESX,
        [EnumMember()]
        TTX,
        [EnumMember()]
        PPTX,
        [EnumMember()]
        PPT,
        [EnumMember()]
        ODT,
        [EnumMember()]
        ODS,
        [EnumMember()]
        ODP,
        [EnumMember()]
        SDLXLIFF,

        [EnumMember()]
        SRT,
        [EnumMember()]
        SVG,
        [EnumMember()]
        JAVAPROP,
        [EnumMember()]
        VSDX,

        [EnumMember()]
        XLIFF,

        [EnumMember()]
        WPML
    }

}
