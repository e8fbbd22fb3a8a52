/*
 * Pins the small behaviours of contract classes that sit outside plain serialization. These cover
 * JavaScript-style millisecond dates, enum-derived string properties, shallow cloning, CSS text
 * generation for collector fonts, question-type classification, year/month grouping of statistics,
 * name-only field equality, and user display names. Each test builds objects directly and asserts
 * on the computed members.
 */
using System;
using Groupdocs.Api.Contract;
using Groupdocs.Common;
using Xunit;

namespace Enterprise.Tests.Contract
{
    public class ContractLogicTests
    {
        [Fact]
        public void JsDates_AreTruncatedUnixMillisecondsBothWays()
        {
            // 15007000 ticks is 1500.7 ms after the epoch. The JS value truncates to 1500 rather
            // than rounding to 1501.
            var source = new Datasource { CreatedOn = DateTimeConstants.Epoch.AddTicks(15007000) };
            Assert.Equal(1500, source.CreatedOnJS);
            source.CreatedOn = DateTimeConstants.Epoch.AddSeconds(-2);
            // Times before the epoch give negative milliseconds: -2 s becomes -2000.
            Assert.Equal(-2000, source.CreatedOnJS);
            source.ModifiedOnJS = 86400000;
            // Setting the JS value converts back: 86400000 ms is exactly one day, which gives
            // 1970-01-02 in UTC.
            Assert.Equal(new DateTime(1970, 1, 2, 0, 0, 0, DateTimeKind.Utc), source.ModifiedOn);

            var job = new JobInfo();
            // A freshly constructed JobInfo reports 0 for its requested time.
            Assert.Equal(0, job.RequestedTimeJS);
            job.RequestedTimeJS = 2500;
            Assert.Equal(DateTimeConstants.Epoch.AddMilliseconds(2500), job.RequestedTime);

            var questionnaire = new QuestionnaireMetadata();
            Assert.Equal(0L, questionnaire.ModifiedOnJS);
            // ModifiedOnJS accepts null. Reading it gives 0, and assigning null sets the date to
            // the epoch.
            questionnaire.ModifiedOnJS = null;
            Assert.Equal(DateTimeConstants.Epoch, questionnaire.ModifiedOn);
            questionnaire.ExpiresOnJS = 1000;
            Assert.Equal(DateTimeConstants.Epoch.AddSeconds(1), questionnaire.ExpiresOn);
        }

        [Fact]
        public void DocumentInfo_TypeStrings_FollowTheEnumsAndIgnoreInput()
        {
            var doc = new DocumentInfo { Type = DocumentType.Words, FileType = FileType.Txt };
            doc.TypeStr = "Cells";
            doc.FileTypeStr = "Pdf";
            // The string forms follow the enum values: the "Cells" and "Pdf" assignments are
            // ignored.
            Assert.Equal("Words", doc.TypeStr);
            Assert.Equal("Txt", doc.FileTypeStr);
        }

        [Fact]
        public void DatasourceFieldClone_IsShallowWithoutNestedFields()
        {
            var field = new DatasourceField { Name = "n", Values = new[] { "v" }, NestedFields = new[] { new DatasourceField() } };
            // Clone gives a new object that shares the Values array by reference and leaves
            // NestedFields null. The original keeps its own nested fields.
            var copy = (DatasourceField)field.Clone();
            Assert.NotSame(field, copy);
            Assert.Equal("n", copy.Name);
            Assert.Same(field.Values, copy.Values);
            Assert.Null(copy.NestedFields);
            Assert.NotNull(field.NestedFields);
        }

        [Fact]
        public void CollectorStyleFont_GetCssStyle_EmitsSetValuesInOrder()
        {
            var style = new QuestionnaireCollectorStyle();
            // With nothing set, the selector is emitted with empty braces.
            Assert.Equal("h1 {}", style.Title.GetCssStyle("h1"));
            var font = new QuestionnaireCollectorStyleFont { FontFamily = "Arial", FontColor = "#c00000", FontSize = 12, IsFontBold = true, IsFontItalic = true };
            // Only the set values are emitted, in this fixed order: family, color, size in px,
            // bold, italic. Each one is marked !important.
            Assert.Equal("p {font-family:Arial !important;color: #c00000 !important;font-size:12px !important;font-weight: bold !important;font-style: italic !important;}",
                font.GetCssStyle("p"));
        }

        [Fact]
        public void IsMultipleChoice_OnlyForTheMultipleChoiceTypes()
        {
            Assert.True(QuestionType.MultipleChoiceSingleAnswer.IsMultipleChoice());
            Assert.True(QuestionType.MultipleChoiceMultipleAnswers.IsMultipleChoice());
            // The enum's default (zero) value is not a multiple-choice type.
            Assert.False(default(QuestionType).IsMultipleChoice());
        }

        [Fact]
        public void StatisticsBreakdownAdd_GroupsMonthsByYear()
        {
            var breakdown = new StatisticsBreakdown();
            var march = new MonthlyStatistics(3);
            breakdown.Add(2020, 3, march);
            breakdown.Add(2020, 4, new MonthlyStatistics(4));
            breakdown.Add(2021, 1, new MonthlyStatistics(1));
            // Entries are grouped by year first. Two years give Count 2, and 2020 holds months 3
            // and 4.
            Assert.Equal(2, breakdown.Count);
            Assert.Equal(2, breakdown[2020].Count);
            // The statistics object is stored as passed, not copied.
            Assert.Same(march, breakdown[2020][3]);
        }

        [Fact]
        public void TemplateEditorFieldEquals_ComparesNamesOnly()
        {
            var field = new TemplateEditorField { Name = "a", PageNumber = 1 };
            // Page number and field type are ignored; only names decide equality.
            Assert.True(field.Equals(new TemplateEditorField { Name = "a", PageNumber = 2, FieldType = TemplateEditorFieldType.Image }));
            Assert.False(field.Equals(new TemplateEditorField { Name = "b" }));
            // Comparing with a null field answers false and does not throw.
            Assert.False(field.Equals((TemplateEditorField)null));
        }

        [Fact]
        public void UserDisplayName_IsFirstLastOrElsePrimaryEmail()
        {
            var user = new UserInfo { FirstName = "Ann", PrimaryEmail = "ann@example.com" };
            // With a first name present, the result is first name, a space, then last name. A
            // missing last name still leaves the trailing space.
            Assert.Equal("Ann ", user.ToString());
            user.FirstName = "";
            // An empty first name falls back to the primary email.
            Assert.Equal("ann@example.com", user.ToString());
            var result = new UserInfoResult { User = new UserInfo { FirstName = "Ann", LastName = "Lee" } };
            // UserInfoResult displays its User the same way.
            Assert.Equal("Ann Lee", result.ToString());
            result.User.FirstName = result.User.LastName = null;
            result.User.PrimaryEmail = "x@example.com";
            Assert.Equal("x@example.com", result.ToString());
        }
    }
}
