/*
 * Splits a character stream into tokens by following, one character at a time, which fixed literal
 * tokens can still match, and handing every other case to the state machine in jjMoveNfa_0.
 * jjMoveStringLiteralDfa0_0 starts on curChar. Each later step reads one more character and
 * narrows two bit masks of candidate kinds, where bit n of active0 stands for kind n and bit n of
 * active1 for kind 64 + n. Each step then records a finished literal, moves to the next step, or
 * falls back through jjStartNfa_0. The match is left in jjmatchedKind and jjmatchedPos for
 * jjFillToken to turn into a Token. Every field is static, so all instances share one stream and
 * one match state, and ReInit resets them.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using System.Runtime.CompilerServices;

namespace com.peltevik.JSInterp
{
	[JavaInterfaces("1;com/peltevik/JSInterp/JSParserConstants;")]
	public partial class JSParserTokenManager : JSParserConstants
	{
		/// <summary>
		/// Bit tables that jjCanMove_0 and jjCanMove_1 index by word and test with a mask to decide
		/// whether a character may move between states.
		/// </summary>
		[JavaFlags(24)]
		public static readonly long[] jjbitVec0;

		[JavaFlags(24)]
		public static readonly long[] jjbitVec2;

		[JavaFlags(24)]
		public static readonly long[] jjbitVec3;

		[JavaFlags(24)]
		public static readonly long[] jjbitVec4;

		[JavaFlags(24)]
		public static readonly long[] jjbitVec5;

		[JavaFlags(24)]
		public static readonly long[] jjbitVec6;

		[JavaFlags(24)]
		public static readonly long[] jjbitVec7;

		[JavaFlags(24)]
		public static readonly long[] jjbitVec8;

		/// <summary>
		/// Lists of state numbers that jjAddStates and the jjCheckNAdd overloads read by index
		/// ranges.
		/// </summary>
		[JavaFlags(24)]
		public static readonly int[] jjnextStates;

		/// <summary>
		/// Fixed token text indexed by kind; jjFillToken uses an entry when it is non-null and
		/// otherwise takes the text from the stream.
		/// </summary>
		public static readonly string[] jjstrLiteralImages;

		public static readonly string[] lexStateNames;

		[JavaFlags(24)]
		public static readonly long[] jjtoToken;

		[JavaFlags(24)]
		public static readonly long[] jjtoSkip;

		[JavaFlags(24)]
		public static readonly long[] jjtoSpecial;

		/// <summary>
		/// Stream that every read in this class pulls from; because it is static, constructing
		/// another instance or calling ReInit replaces it for all users.
		/// </summary>
		private static CharStream input_stream;

		/// <summary>
		/// For each state, the round in which it was last queued; jjCheckNAdd compares it with
		/// jjround so a state is queued at most once per round.
		/// </summary>
		private static readonly int[] jjrounds;

		/// <summary>
		/// Queue of states collected for the next round, filled from index jjnewStateCnt upward.
		/// </summary>
		private static readonly int[] jjstateSet;

		/// <summary>
		/// Last character read; every literal step and the NFA hand-off read it after readChar
		/// stores it here.
		/// </summary>
		[JavaFlags(12)]
		public static char curChar;

		/// <summary>
		/// Current lexical state; ReInit resets it to defaultLexState and SwitchTo sets it,
		/// accepting only 0.
		/// </summary>
		[JavaFlags(8)]
		public static int curLexState;

		[JavaFlags(8)]
		public static int defaultLexState;

		/// <summary>
		/// Number of entries written to jjstateSet; jjCheckNAdd and jjAddStates post-increment it.
		/// </summary>
		[JavaFlags(8)]
		public static int jjnewStateCnt;

		/// <summary>
		/// Stamp of the current round, compared against jjrounds entries; ReInitRounds starts it
		/// one above int.MinValue so no freshly reset slot matches it.
		/// </summary>
		[JavaFlags(8)]
		public static int jjround;

		/// <summary>
		/// Zero-based index of the last character of the longest match recorded so far.
		/// </summary>
		[JavaFlags(8)]
		public static int jjmatchedPos;

		/// <summary>
		/// Token kind of the longest match recorded so far; later steps overwrite it when a longer
		/// literal completes.
		/// </summary>
		[JavaFlags(8)]
		public static int jjmatchedKind;

		/// <summary>
		/// Called when literal matching stops after pos + 1 characters with the given candidate
		/// masks. It returns the state jjMoveNfa_0 should resume from: 26 while the prefix can keep
		/// growing, 2 or 0 for the kinds started by '.' and '\r', 43 for some operator kinds, and
		/// -1 when nothing continues. Where a candidate prefix is unfinished it records kind 71 at
		/// position pos.
		/// </summary>
		[JavaFlags(26)]
		private static int jjStopStringLiteralDfa_0(int pos, long active0, long active1)
		{
			switch (pos)
			{
			case 0:
				// Any candidate keyword bit still set means the single character read so far is
				// recorded as kind 71, and scanning resumes in state 26.
				if ((active0 & 4611686018427387648L) != 0L)
				{
					jjmatchedKind = 71;
					return 26;
				}
				// Bit 18 of active1 is kind 82, the kind '.' sets in jjMoveStringLiteralDfa0_0, so
				// the NFA resumes in the same state 2 used there.
				if ((active1 & 262144L) != 0L)
				{
					return 2;
				}
				// Bit 3 is kind 3, the kind '\r' records, matching state 0 used for it in
				// jjMoveStringLiteralDfa0_0.
				if ((active0 & 8L) != 0L)
				{
					return 0;
				}
				if ((active1 & 281612415664128L) != 0L)
				{
					return 43;
				}
				// -1 means no state can continue, so only whatever match was already recorded
				// remains.
				return -1;
			case 1:
				if ((active0 & 1075314688L) != 0L)
				{
					return 26;
				}
				// The guard keeps a match already recorded at position 1 and only falls back to
				// kind 71 when none exists there; several later cases set kind 71 without this
				// check.
				if ((active0 & 4611686017352072960L) != 0L)
				{
					if (jjmatchedPos != 1)
					{
						jjmatchedKind = 71;
						jjmatchedPos = 1;
					}
					return 26;
				}
				return -1;
			case 2:
				if ((active0 & 360288296741371904L) != 0L)
				{
					return 26;
				}
				if ((active0 & 4251397720611749632L) != 0L)
				{
					if (jjmatchedPos != 2)
					{
						jjmatchedKind = 71;
						jjmatchedPos = 2;
					}
					return 26;
				}
				return -1;
			case 3:
				if ((active0 & 614741968150353920L) != 0L)
				{
					return 26;
				}
				if ((active0 & 3636655786821134080L) != 0L)
				{
					jjmatchedKind = 71;
					jjmatchedPos = 3;
					return 26;
				}
				return -1;
			case 4:
				if ((active0 & 2319705651942630400L) != 0L)
				{
					return 26;
				}
				if ((active0 & 1316950134878503680L) != 0L)
				{
					if (jjmatchedPos != 4)
					{
						jjmatchedKind = 71;
						jjmatchedPos = 4;
					}
					return 26;
				}
				return -1;
			case 5:
				if ((active0 & 153881192088731648L) != 0L)
				{
					return 26;
				}
				if ((active0 & 1172076142078067456L) != 0L)
				{
					jjmatchedKind = 71;
					jjmatchedPos = 5;
					return 26;
				}
				return -1;
			case 6:
				if ((active0 & 5497596150272L) != 0L)
				{
					return 26;
				}
				if ((active0 & 1172070644481917184L) != 0L)
				{
					jjmatchedKind = 71;
					jjmatchedPos = 6;
					return 26;
				}
				return -1;
			case 7:
				if ((active0 & 1152921504875413760L) != 0L)
				{
					return 26;
				}
				if ((active0 & 19149139606503424L) != 0L)
				{
					jjmatchedKind = 71;
					jjmatchedPos = 7;
					return 26;
				}
				return -1;
			case 8:
				if ((active0 & 18023228962242560L) != 0L)
				{
					return 26;
				}
				if ((active0 & 1125910644260864L) != 0L)
				{
					jjmatchedKind = 71;
					jjmatchedPos = 8;
					return 26;
				}
				return -1;
			case 9:
				if ((active0 & 10737418240L) != 0L)
				{
					return 26;
				}
				if ((active0 & 1125899906842624L) != 0L)
				{
					jjmatchedKind = 71;
					jjmatchedPos = 9;
					return 26;
				}
				return -1;
			case 10:
				if ((active0 & 1125899906842624L) != 0L)
				{
					jjmatchedKind = 71;
					jjmatchedPos = 10;
					return 26;
				}
				return -1;
			default:
				return -1;
			}
		}

		/// <summary>
		/// Hands over from literal matching to the NFA: it picks the resume state from the
		/// surviving masks, which may be -1, and continues at the next position, pos + 1.
		/// </summary>
		[JavaFlags(26)]
		private static int jjStartNfa_0(int pos, long active0, long active1)
		{
			return jjMoveNfa_0(jjStopStringLiteralDfa_0(pos, active0, active1), pos + 1);
		}

		/// <summary>
		/// Records a complete literal ending at pos and returns the number of characters consumed
		/// without reading ahead; for example "==" ends here with kind 90 and returns 2.
		/// </summary>
		[JavaFlags(26)]
		private static int jjStopAtPos(int pos, int kind)
		{
			jjmatchedKind = kind;
			jjmatchedPos = pos;
			return pos + 1;
		}

		/// <summary>
		/// Records a complete literal of pos + 1 characters, then reads one more character and lets
		/// jjMoveNfa_0 continue from state, so the NFA can still extend the match past the literal.
		/// </summary>
		[JavaFlags(26)]
		private static int jjStartNfaWithStates_0(int pos, int kind, int state)
		{
			jjmatchedKind = kind;
			jjmatchedPos = pos;
			try
			{
				// This read is what lets a longer NFA match replace the literal just recorded.
				curChar = input_stream.readChar();
			}
			catch (java.io.IOException)
			{
				// When the read fails with an IOException, the literal recorded above stands and
				// its length is returned.
				return pos + 1;
			}
			return jjMoveNfa_0(state, pos + 1);
		}

		/// <summary>
		/// First step of literal matching, dispatched on curChar. Operator characters set
		/// jjmatchedKind first because a single character is already a complete token, and they
		/// pass the longer operators starting with it as active1 bits. Letters set no kind, since
		/// one letter alone completes no literal here, and pass only active0 bits.
		/// </summary>
		[JavaFlags(26)]
		private static int jjMoveStringLiteralDfa0_0()
		{
			switch (curChar)
			{
			// For '\r', kind 3 is recorded and the NFA continues from state 0, so the token can
			// grow past one character.
			case '\r':
				return jjStartNfaWithStates_0(0, 3, 0);
			case '!':
				jjmatchedKind = 86;
				return jjMoveStringLiteralDfa1_0(0L, 536870912L);
			case '%':
				jjmatchedKind = 105;
				return jjMoveStringLiteralDfa1_0(0L, 4503599627370496L);
			case '&':
				jjmatchedKind = 102;
				return jjMoveStringLiteralDfa1_0(0L, 562952100904960L);
			case '(':
				return jjStopAtPos(0, 74);
			case ')':
				return jjStopAtPos(0, 75);
			case '*':
				jjmatchedKind = 100;
				return jjMoveStringLiteralDfa1_0(0L, 140737488355328L);
			// Worked case for '+': kind 98 is recorded for one character, and the mask keeps bit
			// 32 (kind 96) and bit 45 (kind 109). A following '+' then stops at kind 96 and a
			// following '=' stops at kind 109, both two characters long.
			case '+':
				jjmatchedKind = 98;
				return jjMoveStringLiteralDfa1_0(0L, 35188667056128L);
			case ',':
				return jjStopAtPos(0, 81);
			case '-':
				jjmatchedKind = 99;
				return jjMoveStringLiteralDfa1_0(0L, 70377334112256L);
			case '.':
				return jjStartNfaWithStates_0(0, 82, 2);
			case '/':
				jjmatchedKind = 101;
				return jjMoveStringLiteralDfa1_0(0L, 281474976710656L);
			case ':':
				return jjStopAtPos(0, 89);
			case ';':
				return jjStopAtPos(0, 80);
			// Worked case for '<': kind 85 is recorded, and the mask keeps bit 42 (kind 106) and
			// bit 53 (kind 117). A second '<' records kind 106 at position 1 and goes on, and a
			// following '=' stops at kind 117 with 3 characters consumed.
			case '<':
				jjmatchedKind = 85;
				return jjMoveStringLiteralDfa1_0(0L, 9011597435469824L);
			case '=':
				jjmatchedKind = 83;
				return jjMoveStringLiteralDfa1_0(0L, 67108864L);
			case '>':
				jjmatchedKind = 84;
				return jjMoveStringLiteralDfa1_0(0L, 54069584075948032L);
			case '?':
				return jjStopAtPos(0, 88);
			case '[':
				return jjStopAtPos(0, 78);
			case ']':
				return jjStopAtPos(0, 79);
			case '^':
				jjmatchedKind = 104;
				return jjMoveStringLiteralDfa1_0(0L, 2251799813685248L);
			// Each letter passes the set of keyword kinds that start with it; later steps AND in
			// further masks until one bit is left for a full keyword.
			case 'a':
				return jjMoveStringLiteralDfa1_0(256L, 0L);
			case 'b':
				return jjMoveStringLiteralDfa1_0(3584L, 0L);
			case 'c':
				return jjMoveStringLiteralDfa1_0(258048L, 0L);
			case 'd':
				return jjMoveStringLiteralDfa1_0(1835008L, 0L);
			case 'e':
				return jjMoveStringLiteralDfa1_0(6291456L, 0L);
			case 'f':
				return jjMoveStringLiteralDfa1_0(528482304L, 0L);
			case 'g':
				return jjMoveStringLiteralDfa1_0(536870912L, 0L);
			case 'i':
				return jjMoveStringLiteralDfa1_0(67645734912L, 0L);
			case 'l':
				return jjMoveStringLiteralDfa1_0(68719476736L, 0L);
			case 'n':
				return jjMoveStringLiteralDfa1_0(962072674304L, 0L);
			case 'p':
				return jjMoveStringLiteralDfa1_0(34084860461056L, 0L);
			case 'r':
				return jjMoveStringLiteralDfa1_0(35184372088832L, 0L);
			case 's':
				return jjMoveStringLiteralDfa1_0(2181431069507584L, 0L);
			case 't':
				return jjMoveStringLiteralDfa1_0(285978576338026496L, 0L);
			case 'v':
				return jjMoveStringLiteralDfa1_0(2017612633061982208L, 0L);
			case 'w':
				return jjMoveStringLiteralDfa1_0(2305843009213693952L, 0L);
			case '{':
				return jjStopAtPos(0, 76);
			case '|':
				jjmatchedKind = 103;
				return jjMoveStringLiteralDfa1_0(0L, 1125900980584448L);
			case '}':
				return jjStopAtPos(0, 77);
			case '~':
				return jjStopAtPos(0, 87);
			}
			// A character that starts no literal goes straight to the NFA from state 1 at position
			// 0.
			return jjMoveNfa_0(1, 0);
		}

		/// <summary>
		/// Second character of a literal; active0 and active1 are the candidates left by the first
		/// character. Each case either stops at a two-character literal, records one and keeps
		/// going, or passes the next mask to step 2. Any character not handled falls back to the
		/// NFA at position 0.
		/// </summary>
		[JavaFlags(26)]
		private static int jjMoveStringLiteralDfa1_0(long active0, long active1)
		{
			try
			{
				curChar = input_stream.readChar();
			}
			catch (java.io.IOException)
			{
				// At end of input after one character, the stop routine may still record kind 71
				// for an unfinished keyword prefix. Its state result is dropped, and 1 is returned
				// as the count consumed.
				jjStopStringLiteralDfa_0(0, active0, active1);
				return 1;
			}
			switch (curChar)
			{
			case '&':
				if ((active1 & 2147483648L) != 0L)
				{
					return jjStopAtPos(1, 95);
				}
				break;
			case '+':
				if ((active1 & 4294967296L) != 0L)
				{
					return jjStopAtPos(1, 96);
				}
				break;
			case '-':
				if ((active1 & 8589934592L) != 0L)
				{
					return jjStopAtPos(1, 97);
				}
				break;
			// Records the two-character kind 106 only when bit 42 survived from the first
			// character, and still tries the three-character kind 117 in step 2.
			case '<':
				if ((active1 & 4398046511104L) != 0L)
				{
					jjmatchedKind = 106;
					jjmatchedPos = 1;
				}
				return jjMoveStringLiteralDfa2_0(active0, 0L, active1, 9007199254740992L);
			// Every '=' continuation is tested in order, and the first surviving bit wins; for
			// example "!=" has bit 29 of active1 set and so stops at kind 93.
			case '=':
				if ((active1 & 67108864L) != 0L)
				{
					return jjStopAtPos(1, 90);
				}
				if ((active1 & 134217728L) != 0L)
				{
					return jjStopAtPos(1, 91);
				}
				if ((active1 & 268435456L) != 0L)
				{
					return jjStopAtPos(1, 92);
				}
				if ((active1 & 536870912L) != 0L)
				{
					return jjStopAtPos(1, 93);
				}
				if ((active1 & 35184372088832L) != 0L)
				{
					return jjStopAtPos(1, 109);
				}
				if ((active1 & 70368744177664L) != 0L)
				{
					return jjStopAtPos(1, 110);
				}
				if ((active1 & 140737488355328L) != 0L)
				{
					return jjStopAtPos(1, 111);
				}
				if ((active1 & 281474976710656L) != 0L)
				{
					return jjStopAtPos(1, 112);
				}
				if ((active1 & 562949953421312L) != 0L)
				{
					return jjStopAtPos(1, 113);
				}
				if ((active1 & 1125899906842624L) != 0L)
				{
					return jjStopAtPos(1, 114);
				}
				if ((active1 & 2251799813685248L) != 0L)
				{
					return jjStopAtPos(1, 115);
				}
				if ((active1 & 4503599627370496L) != 0L)
				{
					return jjStopAtPos(1, 116);
				}
				break;
			case '>':
				if ((active1 & 8796093022208L) != 0L)
				{
					jjmatchedKind = 107;
					jjmatchedPos = 1;
				}
				return jjMoveStringLiteralDfa2_0(active0, 0L, active1, 54060787714490368L);
			case 'a':
				return jjMoveStringLiteralDfa2_0(active0, 288231613110693888L, active1, 0L);
			case 'b':
				return jjMoveStringLiteralDfa2_0(active0, 256L, active1, 0L);
			case 'e':
				return jjMoveStringLiteralDfa2_0(active0, 35459250257920L, active1, 0L);
			case 'f':
				if ((active0 & 1073741824L) != 0L)
				{
					return jjStartNfaWithStates_0(1, 30, 26);
				}
				break;
			case 'h':
				return jjMoveStringLiteralDfa2_0(active0, 2321675976653684736L, active1, 0L);
			case 'i':
				return jjMoveStringLiteralDfa2_0(active0, 50331648L, active1, 0L);
			case 'l':
				return jjMoveStringLiteralDfa2_0(active0, 69238784L, active1, 0L);
			case 'm':
				return jjMoveStringLiteralDfa2_0(active0, 6442450944L, active1, 0L);
			case 'n':
				return jjMoveStringLiteralDfa2_0(active0, 60129542144L, active1, 0L);
			// Bit 19 is the only bit of kind 19 in the 'd' mask that completes after two
			// characters, so it is recorded at position 1, and longer keywords sharing the prefix
			// are still tried in step 2.
			case 'o':
				if ((active0 & 524288L) != 0L)
				{
					jjmatchedKind = 19;
					jjmatchedPos = 1;
				}
				return jjMoveStringLiteralDfa2_0(active0, 1729382326302081536L, active1, 0L);
			case 'r':
				return jjMoveStringLiteralDfa2_0(active0, 126116182729163776L, active1, 0L);
			case 't':
				return jjMoveStringLiteralDfa2_0(active0, 140737488355328L, active1, 0L);
			case 'u':
				return jjMoveStringLiteralDfa2_0(active0, 299617187004416L, active1, 0L);
			case 'w':
				return jjMoveStringLiteralDfa2_0(active0, 562949953421312L, active1, 0L);
			case 'x':
				return jjMoveStringLiteralDfa2_0(active0, 4194304L, active1, 0L);
			case 'y':
				return jjMoveStringLiteralDfa2_0(active0, 145241087982700544L, active1, 0L);
			case '|':
				if ((active1 & 1073741824L) != 0L)
				{
					return jjStopAtPos(1, 94);
				}
				break;
			}
			// No two-character continuation applied, so the NFA decides from the one-character
			// state.
			return jjStartNfa_0(0, active0, active1);
		}

		/// <summary>
		/// Steps 2 and later share one pattern: AND the new mask with the previous candidates, and
		/// if nothing survives, fall back to the NFA with the previous masks one position back.
		/// Otherwise read a character; at end of input return the count read so far after recording
		/// any kind 71 prefix. Then dispatch on the character, and let any unhandled character fall
		/// back to the NFA.
		/// </summary>
		[JavaFlags(26)]
		private static int jjMoveStringLiteralDfa2_0(long old0, long active0, long old1, long active1)
		{
			// The compound assignment narrows both masks in place, so the switch below tests only
			// kinds reachable by this exact prefix.
			if (((active0 &= old0) | (active1 &= old1)) == 0L)
			{
				// The old masks are passed, not the narrowed ones, because they describe the last
				// prefix that was still a valid candidate.
				return jjStartNfa_0(0, old0, old1);
			}
			try
			{
				curChar = input_stream.readChar();
			}
			catch (java.io.IOException)
			{
				jjStopStringLiteralDfa_0(1, active0, active1);
				return 2;
			}
			switch (curChar)
			{
			case '=':
				if ((active1 & 9007199254740992L) != 0L)
				{
					return jjStopAtPos(2, 117);
				}
				if ((active1 & 18014398509481984L) != 0L)
				{
					return jjStopAtPos(2, 118);
				}
				break;
			// ">>" may become kind 108 at position 2, or kind 119 if a fourth character '='
			// follows, which step 3 checks.
			case '>':
				if ((active1 & 17592186044416L) != 0L)
				{
					jjmatchedKind = 108;
					jjmatchedPos = 2;
				}
				return jjMoveStringLiteralDfa3_0(active0, 0L, active1, 36028797018963968L);
			case 'a':
				return jjMoveStringLiteralDfa3_0(active0, 18157335021142016L, active1, 0L);
			case 'b':
				return jjMoveStringLiteralDfa3_0(active0, 17592186044416L, active1, 0L);
			case 'c':
				return jjMoveStringLiteralDfa3_0(active0, 1099511627776L, active1, 0L);
			case 'e':
				return jjMoveStringLiteralDfa3_0(active0, 1024L, active1, 0L);
			case 'f':
				return jjMoveStringLiteralDfa3_0(active0, 262144L, active1, 0L);
			case 'i':
				return jjMoveStringLiteralDfa3_0(active0, 2885122909330735104L, active1, 0L);
			case 'l':
				return jjMoveStringLiteralDfa3_0(active0, 1152922054371049472L, active1, 0L);
			case 'n':
				return jjMoveStringLiteralDfa3_0(active0, 1125968945283072L, active1, 0L);
			case 'o':
				return jjMoveStringLiteralDfa3_0(active0, 79164904309248L, active1, 0L);
			case 'p':
				return jjMoveStringLiteralDfa3_0(active0, 144396669495017472L, active1, 0L);
			// A three-character keyword ending in 'r' is recorded, and the NFA may extend it;
			// kinds 27 and 58 are tested before the longer candidates passed on.
			case 'r':
				if ((active0 & 134217728L) != 0L)
				{
					return jjStartNfaWithStates_0(2, 27, 26);
				}
				if ((active0 & 288230376151711744L) != 0L)
				{
					return jjStartNfaWithStates_0(2, 58, 26);
				}
				return jjMoveStringLiteralDfa3_0(active0, 13510798882111488L, active1, 0L);
			case 's':
				return jjMoveStringLiteralDfa3_0(active0, 8592036096L, active1, 0L);
			case 't':
				if ((active0 & 17179869184L) != 0L)
				{
					jjmatchedKind = 34;
					jjmatchedPos = 2;
				}
				return jjMoveStringLiteralDfa3_0(active0, 35356711856128L, active1, 0L);
			case 'u':
				return jjMoveStringLiteralDfa3_0(active0, 36028797020012544L, active1, 0L);
			case 'w':
				if ((active0 & 274877906944L) != 0L)
				{
					return jjStartNfaWithStates_0(2, 38, 26);
				}
				break;
			case 'y':
				if ((active0 & 72057594037927936L) != 0L)
				{
					return jjStartNfaWithStates_0(2, 56, 26);
				}
				break;
			}
			// No three-character continuation applied, so the NFA resumes from the two-character
			// state.
			return jjStartNfa_0(1, active0, active1);
		}

		/// <summary>
		/// Third step; only here does active1 matter for the last time, since its sole remaining
		/// use is kind 119 after a '='.
		/// </summary>
		[JavaFlags(26)]
		private static int jjMoveStringLiteralDfa3_0(long old0, long active0, long old1, long active1)
		{
			if (((active0 &= old0) | (active1 &= old1)) == 0L)
			{
				return jjStartNfa_0(1, old0, old1);
			}
			try
			{
				curChar = input_stream.readChar();
			}
			catch (java.io.IOException)
			{
				jjStopStringLiteralDfa_0(2, active0, active1);
				return 3;
			}
			switch (curChar)
			{
			case '=':
				if ((active1 & 36028797018963968L) != 0L)
				{
					return jjStopAtPos(3, 119);
				}
				break;
			case 'a':
				return jjMoveStringLiteralDfa4_0(active0, 1152921504724550656L, active1, 0L);
			case 'b':
				return jjMoveStringLiteralDfa4_0(active0, 1048576L, active1, 0L);
			case 'c':
				return jjMoveStringLiteralDfa4_0(active0, 1125900175286272L, active1, 0L);
			case 'd':
				if ((active0 & 576460752303423488L) != 0L)
				{
					return jjStartNfaWithStates_0(3, 59, 26);
				}
				break;
			case 'e':
				if ((active0 & 2048L) != 0L)
				{
					return jjStartNfaWithStates_0(3, 11, 26);
				}
				if ((active0 & 4096L) != 0L)
				{
					return jjStartNfaWithStates_0(3, 12, 26);
				}
				if ((active0 & 2097152L) != 0L)
				{
					return jjStartNfaWithStates_0(3, 21, 26);
				}
				if ((active0 & 36028797018963968L) != 0L)
				{
					return jjStartNfaWithStates_0(3, 55, 26);
				}
				return jjMoveStringLiteralDfa4_0(active0, 144396697416499200L, active1, 0L);
			case 'g':
				if ((active0 & 68719476736L) != 0L)
				{
					return jjStartNfaWithStates_0(3, 36, 26);
				}
				return jjMoveStringLiteralDfa4_0(active0, 2199023255552L, active1, 0L);
			case 'i':
				return jjMoveStringLiteralDfa4_0(active0, 137438953472L, active1, 0L);
			case 'k':
				return jjMoveStringLiteralDfa4_0(active0, 1099511627776L, active1, 0L);
			case 'l':
				if ((active0 & 549755813888L) != 0L)
				{
					return jjStartNfaWithStates_0(3, 39, 26);
				}
				return jjMoveStringLiteralDfa4_0(active0, 2305860603547222528L, active1, 0L);
			case 'n':
				return jjMoveStringLiteralDfa4_0(active0, 18014398509481984L, active1, 0L);
			case 'o':
				if ((active0 & 536870912L) != 0L)
				{
					return jjStartNfaWithStates_0(3, 29, 26);
				}
				return jjMoveStringLiteralDfa4_0(active0, 13510803177078784L, active1, 0L);
			case 'r':
				if ((active0 & 16384L) != 0L)
				{
					return jjStartNfaWithStates_0(3, 14, 26);
				}
				return jjMoveStringLiteralDfa4_0(active0, 70368744177664L, active1, 0L);
			case 's':
				if ((active0 & 2251799813685248L) != 0L)
				{
					return jjStartNfaWithStates_0(3, 51, 26);
				}
				return jjMoveStringLiteralDfa4_0(active0, 8486912L, active1, 0L);
			case 't':
				return jjMoveStringLiteralDfa4_0(active0, 712492124864768L, active1, 0L);
			case 'u':
				return jjMoveStringLiteralDfa4_0(active0, 35184372088832L, active1, 0L);
			case 'v':
				return jjMoveStringLiteralDfa4_0(active0, 4398046511104L, active1, 0L);
			}
			return jjStartNfa_0(2, active0, active1);
		}

		/// <summary>
		/// From step 4 on, only active0 keyword candidates remain, so active1 is passed as 0 to the
		/// stop routine and later steps take a single mask.
		/// </summary>
		[JavaFlags(26)]
		private static int jjMoveStringLiteralDfa4_0(long old0, long active0, long old1, long active1)
		{
			if (((active0 &= old0) | (active1 &= old1)) == 0L)
			{
				return jjStartNfa_0(2, old0, old1);
			}
			try
			{
				curChar = input_stream.readChar();
			}
			catch (java.io.IOException)
			{
				jjStopStringLiteralDfa_0(3, active0, 0L);
				return 4;
			}
			switch (curChar)
			{
			case 'a':
				return jjMoveStringLiteralDfa5_0(active0, 5506148073472L);
			case 'c':
				return jjMoveStringLiteralDfa5_0(active0, 562949953421312L);
			case 'e':
				if ((active0 & 8388608L) != 0L)
				{
					return jjStartNfaWithStates_0(4, 23, 26);
				}
				if ((active0 & 2305843009213693952L) != 0L)
				{
					return jjStartNfaWithStates_0(4, 61, 26);
				}
				return jjMoveStringLiteralDfa5_0(active0, 8798240506368L);
			case 'h':
				if ((active0 & 8192L) != 0L)
				{
					return jjStartNfaWithStates_0(4, 13, 26);
				}
				return jjMoveStringLiteralDfa5_0(active0, 1125899906842624L);
			case 'i':
				return jjMoveStringLiteralDfa5_0(active0, 158329674530816L);
			case 'k':
				if ((active0 & 1024L) != 0L)
				{
					return jjStartNfaWithStates_0(4, 10, 26);
				}
				break;
			case 'l':
				if ((active0 & 16777216L) != 0L)
				{
					jjmatchedKind = 24;
					jjmatchedPos = 4;
				}
				return jjMoveStringLiteralDfa5_0(active0, 34603008L);
			case 'm':
				return jjMoveStringLiteralDfa5_0(active0, 2199023255552L);
			case 'n':
				return jjMoveStringLiteralDfa5_0(active0, 4194304L);
			case 'o':
				return jjMoveStringLiteralDfa5_0(active0, 144115188075855872L);
			case 'r':
				if ((active0 & 281474976710656L) != 0L)
				{
					return jjStartNfaWithStates_0(4, 48, 26);
				}
				return jjMoveStringLiteralDfa5_0(active0, 35223026794752L);
			case 's':
				if ((active0 & 32768L) != 0L)
				{
					return jjStartNfaWithStates_0(4, 15, 26);
				}
				return jjMoveStringLiteralDfa5_0(active0, 18014398509481984L);
			case 't':
				if ((active0 & 65536L) != 0L)
				{
					return jjStartNfaWithStates_0(4, 16, 26);
				}
				if ((active0 & 67108864L) != 0L)
				{
					return jjStartNfaWithStates_0(4, 26, 26);
				}
				if ((active0 & 70368744177664L) != 0L)
				{
					return jjStartNfaWithStates_0(4, 46, 26);
				}
				return jjMoveStringLiteralDfa5_0(active0, 1152921504875282432L);
			case 'u':
				return jjMoveStringLiteralDfa5_0(active0, 262144L);
			case 'v':
				return jjMoveStringLiteralDfa5_0(active0, 137438953472L);
			case 'w':
				if ((active0 & 4503599627370496L) != 0L)
				{
					jjmatchedKind = 52;
					jjmatchedPos = 4;
				}
				return jjMoveStringLiteralDfa5_0(active0, 9007199254740992L);
			}
			return jjStartNfa_0(3, active0, 0L);
		}

		/// <summary>
		/// Steps 5 through 11 follow the same narrowing pattern with one mask, each time checking
		/// for keywords of that exact length before going deeper.
		/// </summary>
		[JavaFlags(26)]
		private static int jjMoveStringLiteralDfa5_0(long old0, long active0)
		{
			if ((active0 &= old0) == 0L)
			{
				return jjStartNfa_0(3, old0, 0L);
			}
			try
			{
				curChar = input_stream.readChar();
			}
			catch (java.io.IOException)
			{
				jjStopStringLiteralDfa_0(4, active0, 0L);
				return 5;
			}
			switch (curChar)
			{
			case 'a':
				if ((active0 & 2199023255552L) != 0L)
				{
					return jjStartNfaWithStates_0(5, 41, 26);
				}
				return jjMoveStringLiteralDfa6_0(active0, 768L);
			case 'c':
				if ((active0 & 17592186044416L) != 0L)
				{
					return jjStartNfaWithStates_0(5, 44, 26);
				}
				if ((active0 & 140737488355328L) != 0L)
				{
					return jjStartNfaWithStates_0(5, 47, 26);
				}
				return jjMoveStringLiteralDfa6_0(active0, 8796093022208L);
			case 'd':
				return jjMoveStringLiteralDfa6_0(active0, 4194304L);
			case 'e':
				if ((active0 & 1048576L) != 0L)
				{
					return jjStartNfaWithStates_0(5, 20, 26);
				}
				if ((active0 & 137438953472L) != 0L)
				{
					return jjStartNfaWithStates_0(5, 37, 26);
				}
				break;
			case 'f':
				if ((active0 & 144115188075855872L) != 0L)
				{
					return jjStartNfaWithStates_0(5, 57, 26);
				}
				return jjMoveStringLiteralDfa6_0(active0, 34359738368L);
			case 'g':
				return jjMoveStringLiteralDfa6_0(active0, 1099511627776L);
			case 'h':
				if ((active0 & 562949953421312L) != 0L)
				{
					return jjStartNfaWithStates_0(5, 49, 26);
				}
				break;
			case 'i':
				return jjMoveStringLiteralDfa6_0(active0, 1170935903384764416L);
			case 'l':
				return jjMoveStringLiteralDfa6_0(active0, 33816576L);
			case 'm':
				return jjMoveStringLiteralDfa6_0(active0, 2147483648L);
			case 'n':
				if ((active0 & 35184372088832L) != 0L)
				{
					return jjStartNfaWithStates_0(5, 45, 26);
				}
				return jjMoveStringLiteralDfa6_0(active0, 8590065664L);
			case 'r':
				return jjMoveStringLiteralDfa6_0(active0, 1125899906842624L);
			case 's':
				if ((active0 & 9007199254740992L) != 0L)
				{
					return jjStartNfaWithStates_0(5, 53, 26);
				}
				break;
			case 't':
				if ((active0 & 4294967296L) != 0L)
				{
					return jjStartNfaWithStates_0(5, 32, 26);
				}
				return jjMoveStringLiteralDfa6_0(active0, 4398046511104L);
			}
			return jjStartNfa_0(4, active0, 0L);
		}

		[JavaFlags(26)]
		private static int jjMoveStringLiteralDfa6_0(long old0, long active0)
		{
			if ((active0 &= old0) == 0L)
			{
				return jjStartNfa_0(4, old0, 0L);
			}
			try
			{
				curChar = input_stream.readChar();
			}
			catch (java.io.IOException)
			{
				jjStopStringLiteralDfa_0(5, active0, 0L);
				return 6;
			}
			switch (curChar)
			{
			case 'a':
				return jjMoveStringLiteralDfa7_0(active0, 34359738368L);
			case 'c':
				return jjMoveStringLiteralDfa7_0(active0, 8589934848L);
			case 'e':
				if ((active0 & 1099511627776L) != 0L)
				{
					return jjStartNfaWithStates_0(6, 40, 26);
				}
				if ((active0 & 4398046511104L) != 0L)
				{
					return jjStartNfaWithStates_0(6, 42, 26);
				}
				return jjMoveStringLiteralDfa7_0(active0, 18014400656965632L);
			case 'l':
				return jjMoveStringLiteralDfa7_0(active0, 1152921504606846976L);
			case 'n':
				if ((active0 & 512L) != 0L)
				{
					return jjStartNfaWithStates_0(6, 9, 26);
				}
				break;
			case 'o':
				return jjMoveStringLiteralDfa7_0(active0, 1125900175278080L);
			case 's':
				if ((active0 & 4194304L) != 0L)
				{
					return jjStartNfaWithStates_0(6, 22, 26);
				}
				break;
			case 't':
				if ((active0 & 262144L) != 0L)
				{
					return jjStartNfaWithStates_0(6, 18, 26);
				}
				return jjMoveStringLiteralDfa7_0(active0, 8796093022208L);
			case 'u':
				return jjMoveStringLiteralDfa7_0(active0, 131072L);
			case 'y':
				if ((active0 & 33554432L) != 0L)
				{
					return jjStartNfaWithStates_0(6, 25, 26);
				}
				break;
			}
			return jjStartNfa_0(5, active0, 0L);
		}

		[JavaFlags(26)]
		private static int jjMoveStringLiteralDfa7_0(long old0, long active0)
		{
			if ((active0 &= old0) == 0L)
			{
				return jjStartNfa_0(5, old0, 0L);
			}
			try
			{
				curChar = input_stream.readChar();
			}
			catch (java.io.IOException)
			{
				jjStopStringLiteralDfa_0(6, active0, 0L);
				return 7;
			}
			switch (curChar)
			{
			case 'c':
				return jjMoveStringLiteralDfa8_0(active0, 34359738368L);
			case 'e':
				if ((active0 & 131072L) != 0L)
				{
					return jjStartNfaWithStates_0(7, 17, 26);
				}
				if ((active0 & 1152921504606846976L) != 0L)
				{
					return jjStartNfaWithStates_0(7, 60, 26);
				}
				return jjMoveStringLiteralDfa8_0(active0, 8804682956800L);
			case 'n':
				if ((active0 & 268435456L) != 0L)
				{
					return jjStartNfaWithStates_0(7, 28, 26);
				}
				return jjMoveStringLiteralDfa8_0(active0, 19140300563808256L);
			case 't':
				if ((active0 & 256L) != 0L)
				{
					return jjStartNfaWithStates_0(7, 8, 26);
				}
				break;
			}
			return jjStartNfa_0(6, active0, 0L);
		}

		[JavaFlags(26)]
		private static int jjMoveStringLiteralDfa8_0(long old0, long active0)
		{
			if ((active0 &= old0) == 0L)
			{
				return jjStartNfa_0(6, old0, 0L);
			}
			try
			{
				curChar = input_stream.readChar();
			}
			catch (java.io.IOException)
			{
				jjStopStringLiteralDfa_0(7, active0, 0L);
				return 8;
			}
			switch (curChar)
			{
			case 'd':
				if ((active0 & 8796093022208L) != 0L)
				{
					return jjStartNfaWithStates_0(8, 43, 26);
				}
				break;
			case 'e':
				if ((active0 & 34359738368L) != 0L)
				{
					return jjStartNfaWithStates_0(8, 35, 26);
				}
				break;
			case 'i':
				return jjMoveStringLiteralDfa9_0(active0, 1125899906842624L);
			case 'o':
				return jjMoveStringLiteralDfa9_0(active0, 8589934592L);
			case 't':
				if ((active0 & 18014398509481984L) != 0L)
				{
					return jjStartNfaWithStates_0(8, 54, 26);
				}
				return jjMoveStringLiteralDfa9_0(active0, 2147483648L);
			}
			return jjStartNfa_0(7, active0, 0L);
		}

		[JavaFlags(26)]
		private static int jjMoveStringLiteralDfa9_0(long old0, long active0)
		{
			if ((active0 &= old0) == 0L)
			{
				return jjStartNfa_0(7, old0, 0L);
			}
			try
			{
				curChar = input_stream.readChar();
			}
			catch (java.io.IOException)
			{
				jjStopStringLiteralDfa_0(8, active0, 0L);
				return 9;
			}
			switch (curChar)
			{
			case 'f':
				if ((active0 & 8589934592L) != 0L)
				{
					return jjStartNfaWithStates_0(9, 33, 26);
				}
				break;
			case 's':
				if ((active0 & 2147483648L) != 0L)
				{
					return jjStartNfaWithStates_0(9, 31, 26);
				}
				break;
			case 'z':
				return jjMoveStringLiteralDfa10_0(active0, 1125899906842624L);
			}
			return jjStartNfa_0(8, active0, 0L);
		}

		/// <summary>
		/// Step 10 continues only with 'e'; any other character goes to the NFA at position 9.
		/// </summary>
		[JavaFlags(26)]
		private static int jjMoveStringLiteralDfa10_0(long old0, long active0)
		{
			if ((active0 &= old0) == 0L)
			{
				return jjStartNfa_0(8, old0, 0L);
			}
			try
			{
				curChar = input_stream.readChar();
			}
			catch (java.io.IOException)
			{
				jjStopStringLiteralDfa_0(9, active0, 0L);
				return 10;
			}
			switch (curChar)
			{
			case 'e':
				return jjMoveStringLiteralDfa11_0(active0, 1125899906842624L);
			default:
				return jjStartNfa_0(9, active0, 0L);
			}
		}

		/// <summary>
		/// Last literal step: only kind 50 can still complete here, after a final 'd' at position
		/// 11.
		/// </summary>
		[JavaFlags(26)]
		private static int jjMoveStringLiteralDfa11_0(long old0, long active0)
		{
			if ((active0 &= old0) == 0L)
			{
				return jjStartNfa_0(9, old0, 0L);
			}
			try
			{
				curChar = input_stream.readChar();
			}
			catch (java.io.IOException)
			{
				jjStopStringLiteralDfa_0(10, active0, 0L);
				return 11;
			}
			switch (curChar)
			{
			case 'd':
				if ((active0 & 1125899906842624L) != 0L)
				{
					return jjStartNfaWithStates_0(11, 50, 26);
				}
				break;
			}
			return jjStartNfa_0(10, active0, 0L);
		}

		/// <summary>
		/// Queues state for the next round unless it was already queued in the current round, using
		/// jjrounds as a per-round visited mark.
		/// </summary>
		[JavaFlags(26)]
		private static void jjCheckNAdd(int state)
		{
			if (jjrounds[state] != jjround)
			{
				jjstateSet[jjnewStateCnt++] = state;
				jjrounds[state] = jjround;
			}
		}

		/// <summary>
		/// Copies jjnextStates[start..end] inclusive into the queue without the visited check; for
		/// example start 3 and end 5 adds entries 3, 4 and 5.
		/// </summary>
		[JavaFlags(26)]
		private static void jjAddStates(int start, int end)
		{
			do
			{
				jjstateSet[jjnewStateCnt++] = jjnextStates[start];
			}
			while (start++ != end);
		}

		/// <summary>
		/// Visited-checked add of exactly two states.
		/// </summary>
		[JavaFlags(26)]
		private static void jjCheckNAddTwoStates(int state1, int state2)
		{
			jjCheckNAdd(state1);
			jjCheckNAdd(state2);
		}

		/// <summary>
		/// Visited-checked add of jjnextStates[start..end] inclusive; the do-while always runs at
		/// least once.
		/// </summary>
		[JavaFlags(26)]
		private static void jjCheckNAddStates(int start, int end)
		{
			do
			{
				jjCheckNAdd(jjnextStates[start]);
			}
			while (start++ != end);
		}

		/// <summary>
		/// Visited-checked add of the two consecutive jjnextStates entries at start and start + 1.
		/// </summary>
		[JavaFlags(26)]
		private static void jjCheckNAddStates(int start)
		{
			jjCheckNAdd(jjnextStates[start]);
			jjCheckNAdd(jjnextStates[start + 1]);
		}

		/// <summary>
		/// Tests a character against a bit table. For hiByte 0 it tests l2 against word i2 of
		/// jjbitVec2, and for any other hiByte it tests l1 against word i1 of jjbitVec0.
		/// </summary>
		[JavaFlags(26)]
		private static bool jjCanMove_0(int hiByte, int i1, int i2, long l1, long l2)
		{
			switch (hiByte)
			{
			case 0:
				return (jjbitVec2[i2] & l2) != 0L;
			default:
				return (jjbitVec0[i1] & l1) != 0L;
			}
		}

		/// <summary>
		/// Like jjCanMove_0, but hiBytes 0, 48, 49, 51 and 61 each have their own table indexed by
		/// i2; every other hiByte tests l1 against word i1 of jjbitVec3.
		/// </summary>
		[JavaFlags(26)]
		private static bool jjCanMove_1(int hiByte, int i1, int i2, long l1, long l2)
		{
			switch (hiByte)
			{
			case 0:
				return (jjbitVec4[i2] & l2) != 0L;
			case 48:
				return (jjbitVec5[i2] & l2) != 0L;
			case 49:
				return (jjbitVec6[i2] & l2) != 0L;
			case 51:
				return (jjbitVec7[i2] & l2) != 0L;
			case 61:
				return (jjbitVec8[i2] & l2) != 0L;
			default:
				return (jjbitVec3[i1] & l1) != 0L;
			}
		}

		/// <summary>
		/// Only stores the stream, in the shared static field; the round counters are not reset
		/// here, unlike in ReInit.
		/// </summary>
		public JSParserTokenManager(CharStream stream)
		{
			input_stream = stream;
		}

		/// <summary>
		/// SwitchTo throws for any state other than 0, so only lexState 0 constructs successfully.
		/// </summary>
		public JSParserTokenManager(CharStream stream, int lexState) : this(stream)
		{
			SwitchTo(lexState);
		}

		/// <summary>
		/// Resets the match position and queue count, restores the default lexical state, swaps in
		/// the new stream and restarts the round stamps; this must run before reusing the lexer on
		/// new input.
		/// </summary>
		public static void ReInit(CharStream stream)
		{
			jjmatchedPos = jjnewStateCnt = 0;
			curLexState = defaultLexState;
			input_stream = stream;
			ReInitRounds();
		}

		/// <summary>
		/// Resets all 62 jjrounds slots to int.MinValue and sets jjround one higher, so no state
		/// counts as visited when the next round starts.
		/// </summary>
		[JavaFlags(26)]
		private static void ReInitRounds()
		{
			jjround = -2147483647;
			int num = 62;
			while (num-- > 0)
			{
				jjrounds[num] = int.MinValue;
			}
		}

		public static void ReInit(CharStream stream, int lexState)
		{
			ReInit(stream);
			SwitchTo(lexState);
		}

		/// <summary>
		/// The check accepts exactly 0: a negative value or any value of 1 or more throws
		/// TokenMgrError with code 2 and leaves curLexState unchanged.
		/// </summary>
		public static void SwitchTo(int lexState)
		{
			if (lexState >= 1 || lexState < 0)
			{
				throw new TokenMgrError(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("Error: Ignoring invalid lexical state : ").append(lexState).ToString()).append(". State unchanged.").ToString(), 2);
			}
			curLexState = lexState;
		}

		/// <summary>
		/// Builds a Token from the last recorded match; the begin and end positions come from the
		/// stream, so this must run before the stream moves on.
		/// </summary>
		[JavaFlags(26)]
		private static Token jjFillToken()
		{
			Token token = Token.newToken(jjmatchedKind);
			token.kind = jjmatchedKind;
			// Literal kinds have fixed text here; a null entry means the token's text varies, so
			// it is taken from the stream instead.
			string text = jjstrLiteralImages[jjmatchedKind];
			token.image = ((text == null) ? input_stream.GetImage() : text);
			token.beginLine = input_stream.getBeginLine();
			token.beginColumn = input_stream.getBeginColumn();
			token.endLine = input_stream.getEndLine();
			token.endColumn = input_stream.getEndColumn();
			return token;
		}

		/// <summary>
		/// Runs ObjectImpl.clone on this instance before returning the runtime's shallow copy; the
		/// static lexer state is shared, not copied.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227076)]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		/// <summary>
		/// Text comes from ObjectImpl.jloToString rather than from any token or stream state.
		/// </summary>
		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
