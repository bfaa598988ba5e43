/*
 * Tests the constraint language used on scene arcs and timers. Run tokenises the text, parses it
 * with one of ExpressioParser's entry points, checks that every token was consumed and evaluates
 * the instructions with ExpressioAvaluar. Variables and properties are given to the parser, while
 * bindings are given only when evaluating. The tests pin down operator precedence, how comparisons
 * work, set operations, variable lookup and partial parsing.
 */
using es.quatavan.welvinia.melbevan.ameli.kernel.constraints;
using es.quatavan.welvinia.melbevan.ameli.kernel.scene;
using es.quatavan.welvinia.melbevan.common.model.impl;
using Xunit;

namespace Melbevan.Ameli.Tests
{
    // The constraint language of scene arcs and timers: tokenised, parsed and run on the stack
    // machine as ExpressionManager.verifyConstraints / calculeTimeExpression do.
    public class ExpressionTests
    {
        /// <summary>
        /// kind picks the parser entry: "n" numeric, "s" string, "set" set, anything else boolean.
        /// A null instruction list or leftover tokens fail the test before evaluation.
        /// </summary>
        static object Run(string text, string kind, java.util.List variables = null, java.util.List properties = null, java.util.List bindings = null)
        {
            var tokens = new ExpressioTokenizer(text);
            var parser = new ExpressioParser(tokens, variables, null, null, properties, null);
            var instructions = kind == "n" ? parser.NUMERIC() : kind == "s" ? parser.STRING() : kind == "set" ? parser.SET() : parser.BOOLEAN();
            Assert.NotNull(instructions);
            Assert.False(tokens.hasNextToken());
            return new ExpressioAvaluar("test").avaluar(instructions, bindings, null);
        }

        static double Num(string text) => ((java.lang.Number)Run(text, "n")).doubleValue();

        static bool Bool(string text, java.util.List variables = null, java.util.List properties = null, java.util.List bindings = null) =>
            ((java.lang.Boolean)Run(text, "b", variables, properties, bindings)).booleanValue();

        [Fact]
        public void NumericOperatorsKeepTheirPrecedence()
        {
            Assert.Equal(7, Num("1 + 2 * 3"));
            Assert.Equal(9, Num("(1 + 2) * 3"));
            // Left to right: (10 - 4) - 3 = 3, not 10 - (4 - 3) = 9.
            Assert.Equal(3, Num("10 - 4 - 3"));
            Assert.Equal(3, Num("-2 + 5"));
            Assert.Equal(1, Num("7 % 3"));
            Assert.Equal(4, Num("max(abs(-4), 2)"));
        }

        [Fact]
        public void BooleanAndBindsTighterThanOr()
        {
            // Read as 1 < 2 or (2 < 1 and 3 < 1), which is true or false, so true; with the
            // brackets moved it is true and false, so false.
            Assert.True(Bool("1 < 2 or 2 < 1 and 3 < 1"));
            Assert.False(Bool("(1 < 2 or 2 < 1) and 3 < 1"));
            Assert.False(Bool("not 1 <= 2"));
            Assert.True(Bool("true and 2 <> 3"));
        }

        [Fact]
        public void NumbersCompareByValueAndStringsByOrder()
        {
            Assert.True(Bool("10 > 9"));
            // Strings compare by character order: "10" sorts before "9" because '1' comes before
            // '9'.
            Assert.False(Bool("\"10\" > \"9\""));
            Assert.True(Bool("\"ab\" + \"c\" = \"abc\""));
            Assert.Equal("ab1", Run("\"ab\" + \"1\"", "s"));
        }

        [Fact]
        public void SetsJoinAndContain()
        {
            Assert.True(Bool("2 in {1, 2, 3}"));
            Assert.False(Bool("\"x\" in {\"a\", \"b\"}"));
            // The union is {1, 2, 3}: the shared 2 is counted once, giving a size of 3.
            Assert.Equal(3L, ((java.lang.Number)Run("size({1, 2} union {2, 3})", "n")).longValue());
            Assert.Equal(1, ((java.util.List)Run("{1, 2} intersection {2, 3}", "set")).size());
        }

        [Fact]
        public void VariablesTakeTheirBindingAndPropertiesTheirValue()
        {
            // x is a declared variable whose value comes from the binding to "bob". money is a
            // property holding 10.
            var x = new OneValueVariable("x", StringTypeImpl.getInstance());
            var money = new OneValueVariable("money", IntegerTypeImpl.getInstance());
            money.setValue(new java.lang.Integer(10));
            var variables = new java.util.ArrayList(); variables.add(x);
            var properties = new java.util.ArrayList(); properties.add(money);
            var bindings = new java.util.ArrayList(); bindings.add(new Binding(x, "bob"));

            Assert.True(Bool("?x = \"bob\" and money >= 10", variables, properties, bindings));
            Assert.False(Bool("?x = \"ann\" or money > 10", variables, properties, bindings));
            // ?y is not among the declared variables, so parsing throws ExceptionParser before any
            // evaluation.
            Assert.Throws<ExceptionParser>(() => Bool("?y = 1", variables, properties, bindings));
        }

        [Fact]
        public void ParserTellsWhetherTheWholeExpressionWasProcessed()
        {
            var whole = new ExpressioParser(new ExpressioTokenizer("1 + 2"), null, null, null, null, null);
            Assert.NotNull(whole.NUMERIC());
            Assert.True(whole.processatTot());
            // The parser reads "1 + 2" and stops at the stray ")", so NUMERIC succeeds but
            // processatTot reports that input is left over.
            var part = new ExpressioParser(new ExpressioTokenizer("1 + 2)"), null, null, null, null, null);
            Assert.NotNull(part.NUMERIC());
            Assert.False(part.processatTot());
        }
    }
}
