/*
 * Question kinds, single-answer or multiple-answer multiple choice, with Undefined as zero.
 */
namespace Groupdocs.Api.Contract
{
    public enum QuestionType
    {
        Undefined = 0,
        MultipleChoiceSingleAnswer = 1,
        MultipleChoiceMultipleAnswers = 2
    }
}
