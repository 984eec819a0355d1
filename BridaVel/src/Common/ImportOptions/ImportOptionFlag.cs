/*
 * Import switches as a bit-flag enum: each member other than None is a distinct power of two, from
 * bit 0 to bit 17, so options combine with OR and are tested with AND or HasFlag. For example,
 * TrackChanges | BreakOnBr is 9.
 */
using System;

namespace BridaVel.Common.ImportOptions
{
    [Flags()]
    public enum ImportOptionFlag
    {
        None = 0,
        TrackChanges = 1 << 0,
        ValidateImportFile = 1 << 1,
        DisableSegmentation = 1 << 2,
        BreakOnBr = 1 << 3,
        SkipHiddenCells = 1 << 4,
        SkipHiddednPowerPointSlides = 1 << 5,
        SkipHiddenText = 1 << 6,
        SkipNonAlphabeticalSegments = 1 << 7,
        SkipPhoneticText = 1 << 8,
        SkipSpeakerNotes = 1 << 9,
        SkipMasterSlides = 1 << 10,
        MifExtractVariableDefinition = 1 << 11,
        MifExtractXRefDefinition = 1 << 12,
        MIfExctractParagraphDefinition = 1 << 13,
        IdmlImportMasterSpreads = 1 << 14,
        TranslateWorksheetNames = 1 << 15,
        BreakOnEOL = 1 << 16,
        CompressSkeleton = 1<<17
    }
}
