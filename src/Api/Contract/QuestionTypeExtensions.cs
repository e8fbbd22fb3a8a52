/*
 * Extension that returns true for exactly the two multiple-choice question types, single-answer
 * and multiple-answer, and false for all others.
 */
namespace Groupdocs.Api.Contract
{
    public static class QuestionTypeExtensions
    {
        public static bool IsMultipleChoice(this QuestionType qtype)
        {
            return qtype == QuestionType.MultipleChoiceMultipleAnswers || qtype == QuestionType.MultipleChoiceSingleAnswer;
        }
    }
}
