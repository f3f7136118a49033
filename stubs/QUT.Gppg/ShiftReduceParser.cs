// Stand-in for the QUT.Gppg parser runtime (the served package does not restore for net48).
// Written from the calls of ExprParser/exprParser.cs: a table-driven shift-reduce driver.
using System.Collections.Generic;

namespace QUT.Gppg
{
    public class LexLocation { }

    public abstract class AbstractScanner<TValue, TSpan>
    {
        public TValue yylval;

        public abstract int yylex();
    }

    public class Rule
    {
        internal int lhs;
        internal int[] rhs;

        public Rule(int lhs, int[] rhs)
        {
            this.lhs = lhs;
            this.rhs = rhs;
        }
    }

    public class State
    {
        public int number;
        internal Dictionary<int, int> actions;
        internal Dictionary<int, int> gotos;
        internal int defaultAction;

        // Pairs of token (or non-terminal) and action (or next state).
        public State(int[] actions, int[] gotos) : this(actions)
        {
            this.gotos = Pairs(gotos);
        }

        public State(int[] actions)
        {
            this.actions = Pairs(actions);
        }

        public State(int defaultAction)
        {
            this.defaultAction = defaultAction;
        }

        static Dictionary<int, int> Pairs(int[] list)
        {
            var d = new Dictionary<int, int>();
            for (int i = 0; i < list.Length; i += 2) d[list[i]] = list[i + 1];
            return d;
        }
    }

    public class ParserStack<T>
    {
        readonly List<T> items = new List<T>();

        public int Depth { get { return items.Count; } }

        public T this[int index] { get { return items[index]; } }

        internal T Top { get { return items[items.Count - 1]; } }

        internal void Push(T item) { items.Add(item); }

        internal void Pop(int count) { items.RemoveRange(items.Count - count, count); }
    }

    public abstract class ShiftReduceParser<TValue, TSpan>
    {
        readonly AbstractScanner<TValue, TSpan> scanner;
        State[] states;
        Rule[] rules;
        int errorToken, eofToken;
        readonly ParserStack<State> stateStack = new ParserStack<State>();
        protected ParserStack<TValue> ValueStack = new ParserStack<TValue>();
        protected TValue CurrentSemanticValue;

        protected ShiftReduceParser(AbstractScanner<TValue, TSpan> scanner)
        {
            this.scanner = scanner;
        }

        protected abstract void Initialize();
        protected abstract void DoAction(int action);
        protected abstract string TerminalToString(int terminal);

        protected void InitSpecialTokens(int err, int end) { errorToken = err; eofToken = end; }
        protected void InitStates(State[] states) { this.states = states; }
        protected void InitRules(Rule[] rules) { this.rules = rules; }
        /// <summary>
        /// The names are ignored here, whereas Gppg keeps them for its error and trace output.
        /// </summary>
        protected void InitNonTerminals(string[] names) { }

        /// <summary>
        /// This stub only wraps the character in quotes, whereas Gppg writes control characters
        /// such as a newline as escapes.
        /// </summary>
        protected static string CharToString(char ch)
        {
            return "'" + ch + "'";
        }

        /// <summary>Returns true when the input is accepted, false on an unrecoverable syntax error.</summary>
        public bool Parse()
        {
            Initialize();
            stateStack.Push(states[0]);
            ValueStack.Push(default(TValue));
            int next = 0; // 0: no lookahead read yet
            bool recovering = false;
            while (true)
            {
                State state = stateStack.Top;
                int action = state.defaultAction;
                if (state.actions != null)
                {
                    if (next == 0) next = scanner.yylex();
                    if (!state.actions.TryGetValue(next, out action)) action = 0;
                }
                if (action > 0)
                {
                    Shift(action, scanner.yylval);
                    next = 0;
                    recovering = false;
                }
                else if (action == -1)
                {
                    // On action -1 this stub accepts at once, without reducing, so no semantic
                    // action runs for rule 1; Gppg reduces by rule 1 first and then accepts.
                    return true;
                }
                else if (action < 0)
                {
                    Reduce(-action);
                }
                else if (recovering)
                {
                    // Right after the error token: drop lookahead tokens until one fits.
                    if (next == eofToken) return false;
                    next = 0;
                }
                else
                {
                    // Pop to the nearest state that can shift the error token.
                    while (stateStack.Top.actions == null || !stateStack.Top.actions.ContainsKey(errorToken))
                    {
                        if (stateStack.Depth == 1) return false;
                        stateStack.Pop(1);
                        ValueStack.Pop(1);
                    }
                    Shift(stateStack.Top.actions[errorToken], default(TValue));
                    recovering = true;
                }
            }
        }

        void Shift(int state, TValue value)
        {
            stateStack.Push(states[state]);
            ValueStack.Push(value);
        }

        void Reduce(int ruleNo)
        {
            Rule rule = rules[ruleNo];
            int length = rule.rhs.Length;
            CurrentSemanticValue = length > 0 ? ValueStack[ValueStack.Depth - length] : default(TValue);
            DoAction(ruleNo);
            stateStack.Pop(length);
            ValueStack.Pop(length);
            Shift(stateStack.Top.gotos[rule.lhs], CurrentSemanticValue);
        }
    }
}
