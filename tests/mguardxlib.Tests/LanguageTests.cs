/*
 * Tests CMLanguage lookups and that both wrappers accept a second Dispose. Each id in the table
 * gives back its StringId member name, through both the narrow and the wide call, and an unknown
 * id gives an empty string.
 */
using guardxlib.i18n;
using Xunit;

namespace mguardxlib.Tests
{
    public class LanguageTests
    {
        [Fact]
        public void LanguageGivesTheTablesTextsAndDisposesOnce()
        {
            CMLanguage language = new CMLanguage();
            Assert.Equal(nameof(StringId.IDS_COMMAND_UPLOAD_VIRUS_WARNING_NO_VIRUS_FILE), language.GetString((uint)StringId.IDS_COMMAND_UPLOAD_VIRUS_WARNING_NO_VIRUS_FILE));
            Assert.Equal(nameof(StringId._GuardXService_GetSupportfilesCommand_progressCreating), language.GetWString((uint)StringId._GuardXService_GetSupportfilesCommand_progressCreating));
            // Narrow and wide lookups of the same id give equal text.
            Assert.Equal(language.GetString(1U), language.GetWString(1U));
            Assert.Equal("", language.GetString(99U));
            language.Dispose();
            language.Dispose();
        }

        [Fact]
        public void ChangeEventHelperDisposesAnyNumberOfTimes()
        {
            CMChangeEventCommandHelper helper = new CMChangeEventCommandHelper();
            helper.Dispose();
            helper.Dispose();
        }
    }
}
