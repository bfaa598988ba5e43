/*
 * Runs two senders through the ordering dialogue with their turns interleaved, showing that the
 * manager keeps each sender's step and answers apart by sender name.
 */
using Conversational;
using Xunit;

namespace Conversational.Tests
{
    public class InterleavedDialogueTests
    {
        [Fact]
        public void TwoSendersInterleavedEachFinishWithTheirOwnParameters()
        {
            var manager = new ConversationManager("assistant");

            // A bare "order" is enough to start the dialogue.
            Assert.Equal(" How many units do you want?", manager.GenerateResponse("bob", "order"));
            Assert.Equal(" How many units do you want?", manager.GenerateResponse("carl", "order"));
            Assert.Equal(" At what price per unit?", manager.GenerateResponse("bob", "5"));
            Assert.Equal(" At what price per unit?", manager.GenerateResponse("carl", "4"));
            Assert.Equal(" For which product?", manager.GenerateResponse("bob", "2.5"));
            Assert.Equal(" For which product?", manager.GenerateResponse("carl", "3"));
            Assert.Equal(" Ordering fish.", manager.GenerateResponse("bob", "fish"));
            Assert.Equal(" Ordering bread.", manager.GenerateResponse("carl", "bread"));

            Assert.True(manager.IsFinal("bob"));
            Assert.True(manager.IsFinal("carl"));
            // After the fixed first entry each list holds only its own sender's answers, in the
            // order given, with none taken from the other sender.
            Assert.Equal(new[] { "fake entry", "5", "2.5", "fish" }, manager.GetParametres("bob"));
            Assert.Equal(new[] { "fake entry", "4", "3", "bread" }, manager.GetParametres("carl"));
        }
    }
}
