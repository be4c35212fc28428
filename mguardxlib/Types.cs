// The types that Module1 and CMLanguage use. Module1 reaches every field through a pointer and a
// byte offset, so each is an empty struct (an enum where the code casts numbers to it).
global using CClientUnreachableEvent = guardxlib.commands.ismx.admin.CClientUnreachableEvent;

/// <summary>
/// The tests read a NODE's text 8 bytes in, create nodes with AllocateNode and link them with
/// AppendNode.
/// </summary>
internal struct NODE { }
internal struct NarrowString { }
internal struct WideString { }
internal struct bn { }
internal struct KnownVirusArray { }
internal struct bw { }
/// <summary>
/// The tests give every array 16 bytes: the data pointer at +0, the count at +4, the capacity at +8
/// and the grow step at +12. This array and the other pointer-slot arrays hold one 32-bit pointer
/// per slot, while ActionArray and FileRefArray hold their elements inline.
/// </summary>
internal struct LicenseRefArray { }
internal struct VirusActionArray { }
internal struct FileRefArray { }
internal struct eg { }
internal struct ei { }
internal struct el { }
internal struct ey { }
internal struct fa { }
internal struct fc { }
internal struct fd { }
internal struct fq { }
internal struct gk { }
internal struct go { }
internal struct gq { }
internal struct gw { }
internal struct gz { }
internal struct ActionArray { }
internal struct VirusRefArray { }
internal struct TaskSpecArray { }
internal struct hj { }
internal struct hl { }
internal struct hn { }
internal struct hq { }
internal struct UInt64Array { }
internal struct IntArray { }
internal struct StringArray { }
internal struct ChangeLogArray { }
internal struct ig { }
internal struct ih { }
internal struct ij { }
internal struct LicenseInfoArray { }
internal struct io { }
internal struct SingleChartDataArray { }
internal struct it { }
internal struct ChartOptionsArray { }
internal struct ix { }
internal struct FileShareArray { }
internal struct ja { }
internal struct jb { }
internal struct jd { }
internal struct jf { }
internal struct jh { }
internal struct jj { }
internal struct BoolArray { }
internal struct UIntArray { }
internal struct ResultPairArray { }
internal struct CMyHeapLocal { }
internal struct CMyStream { }
/// <summary>
/// The tests build a pipe in 44 bytes: the stream's data pointer at +28 and two lengths at +32 and
/// +36, with Written reading the +32 length; a pipe that is never read keeps 0 at +40.
/// </summary>
internal struct GuardxPipe { }
internal struct LanguageManager { }
/// <summary>
/// Appended by copy; the tests fill 64 bytes of a ChartOptionsStruct and 32 bytes of a
/// FileShareStruct.
/// </summary>
internal struct ChartOptionsStruct { }
internal struct FileShareStruct { }
internal struct SingleChartData { }
/// <summary>
/// These enums have no members, so any number cast to them keeps its value.
/// </summary>
internal enum ChartType { }
internal enum ChartTarget { }
internal enum ChartOrder { }

namespace container
{
    internal struct cs { }
    internal struct ct { }
    internal struct cu { }
    /// <summary>
    /// 96 bytes in the tests; ClearStringList zeroes the ints at +0, +84, +88 and +92, and the same
    /// block is passed as a NodeList to AppendNode and as a CParameterStore to the param loaders.
    /// </summary>
    internal struct StringList { }
    internal struct fj { }
    internal struct fk { }
    internal struct fl { }
    internal struct fm { }
    internal struct NodeList { }
}

namespace ismx.comm
{
    /// <summary>
    /// Its two pipe pointers sit at +0 for requests and +4 for answers, and ShutdownIsmxComm clears
    /// them 164 bytes past the pointer it is given.
    /// </summary>
    internal struct CIsmxComm { }
}

namespace LangSup
{
    /// <summary>
    /// Not the guardxlib.i18n.StringId below; with no members, a uint cast to it keeps its value.
    /// </summary>
    internal enum StringId : uint { }
}

namespace mguardxlib
{
    internal struct CAutoUpdateMessageCommand2 { }
}

namespace guardxlib
{
    internal struct CGuardxSessionContext { }
    internal struct CParameterStore { }
    internal struct CSettingsStore { }
}

namespace guardxlib.comm
{
    /// <summary>
    /// Four bytes in the tests; each failed connection attempt there raises its int by one.
    /// </summary>
    internal struct CConnectionFailureHandler { }
}

namespace guardxlib.i18n
{
    /// <summary>
    /// The language tests expect GetString and GetWString to return a member's name for its id and
    /// an empty string for an id with no member, such as 99; Program.cs reads ids 1 to 5, so 5 has
    /// no entry.
    /// </summary>
    internal enum StringId
    {
        IDS_COMMAND_UPLOAD_VIRUS_ERROR_INVALID_VIRUS_FILE = 1,
        IDS_COMMAND_UPLOAD_VIRUS_WARNING_NO_VIRUS_FILE = 2,
        _GuardXService_GetSupportfilesCommand_progressCompressing = 3,
        _GuardXService_GetSupportfilesCommand_progressCreating = 4,
    }
}

namespace guardxlib.commands
{
    internal enum StdReturnValue
    {
        ContinueProcessing = 100,
        Succeeded = 200,
        InvalidParameter = 400,
        SomeItemsFailed = 401,
    }

    internal struct CBinaryParam { }
    internal struct CNopCommand { }
    internal struct CReturnMessages { }
    /// <summary>
    /// 116 bytes in the tests, with its own copy of the default text at +112.
    /// </summary>
    internal struct CStringListParam { }
    internal struct TaskSpec { }
    internal struct WideStringParam { }
    internal struct PermissionParam { }
    internal struct bm { }
    internal struct bp { }
    /// <summary>
    /// The number params keep the key name pointer at +8 and the target pointer at +12; a
    /// UInt16Param keeps its two-byte default at +18.
    /// </summary>
    internal struct IntParam { }
    internal struct br { }
    internal struct UInt64Param { }
    /// <summary>
    /// Keeps the name pointer itself at +8 and the default at byte 17.
    /// </summary>
    internal struct BoolParam { }
    /// <summary>
    /// 24 bytes in the tests, with its own copy of the default text at +20.
    /// </summary>
    internal struct StringParam { }
    internal struct es { }
    internal struct ChartOrderParam { }
    internal struct ChartTargetParam { }
    internal struct ChartTypeParam { }
    internal struct UInt16Param { }
    internal struct Int64Param { }
    internal struct UInt64ListParam { }
    internal struct IntListParam { }
    internal struct StringArrayParam { }
    internal struct ChangedEventTypeParam { }
    internal struct UIntListParam { }
    internal struct BoolListParam { }
}

namespace guardxlib.commands.comm
{
    internal struct CGuardxPipeCommT { }
    internal struct CGuardxTcpPipeComm { }
}

namespace guardxlib.commands.comm.host
{
    internal struct fs { }
    internal struct fv { }
}

namespace guardxlib.commands.internal_
{
    /// <summary>
    /// 432 bytes in the tests. Each ExecuteIsmxCommand call writes the int at +4 and the int at
    /// +24, then stores the answer's int at +24. With answers 2, 3, 5 and 7 it writes (42,0),
    /// (42,2), (42,3), (42,5) and ends at 7.
    /// </summary>
    internal struct CGuardxPipeCommand { }
}

namespace guardxlib.commands.kickoff
{
    internal struct CStatusChangedCommand { }
}

namespace guardxlib.commands.guardx
{
    internal struct CAddLicenseCommand2 { }
    internal struct CAutoUpdateMessageCommand2 { }
    internal struct CCleanBadlistCommand { }
    internal struct CCleanSystemCommand { }
    internal struct CGetConfigFileCommand { }
    internal struct CStartScanCommand2 { }
    internal struct KnownVirusEntry { }

    internal struct CVirusListActionCommand
    {
        internal struct Action { }
    }
}

namespace guardxlib.commands.guardxservice
{
    internal enum EPERMISSION { }
    internal struct CGetSupportfileCommand { }
    internal struct LicenseRef { }

    internal struct CGetFilesytemCommand
    {
        /// <summary>
        /// Eight bytes per element, stored inline in a FileRefArray.
        /// </summary>
        internal struct FileRef { }
    }
}

namespace guardxlib.commands.ismx.admin
{
    /// <summary>
    /// Twelve bytes per element, stored inline in an ActionArray; this is not
    /// CVirusListActionCommand.Action.
    /// </summary>
    internal struct Action { }
    internal struct CCheckClientPasswordCommand { }
    internal struct CClientUnreachableEvent { }
    internal struct CGetLicenseStatusCommand { }
    internal struct CLoginCommand { }
    internal struct CUploadVirusCommand { }
    internal struct ChangeLogEntry { }
    internal struct LicenseInfo2 { }
    internal struct ResultPair { }
    internal struct VirusRef { }

    internal struct CChangedEvent
    {
        internal enum TYPE { }
    }
}
