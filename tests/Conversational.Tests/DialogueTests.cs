/*
 * Walks one sender through the ordering dialogue of a ConversationManager, checking each prompt,
 * the retry after a wrongly typed answer and the method and parameters reported at the end.
 */
using Conversational;
using Xunit;

namespace Conversational.Tests
{
    public class DialogueTests
    {
        [Fact]
        public void GuidedDialogueRejectsAWronglyTypedAnswerAndEndsWithMethodAndParameters()
        {
            var manager = new ConversationManager("assistant");

            Assert.Equal(" How many units do you want?", manager.GenerateResponse("bob", "I want to order"));
            // The word is rejected without moving on: the next valid count still leads to the
            // price prompt.
            Assert.StartsWith("You have not entered a valid format", manager.GenerateResponse("bob", "lots"));
            Assert.Equal(" At what price per unit?", manager.GenerateResponse("bob", "5"));
            Assert.False(manager.IsFinal("bob"));
            Assert.Equal(" For which product?", manager.GenerateResponse("bob", "2.5"));
            Assert.Equal(" Ordering fish.", manager.GenerateResponse("bob", "fish"));

            Assert.True(manager.IsFinal("bob"));
            Assert.Equal("PlaceOrder", manager.GetMethod("bob"));
            // The list opens with a fixed "fake entry", then the accepted answers in the order
            // asked; the rejected "lots" is absent.
            Assert.Equal(new[] { "fake entry", "5", "2.5", "fish" }, manager.GetParametres("bob"));
            Assert.Null(manager.GetMethod("alice"));
        }
    }
}
