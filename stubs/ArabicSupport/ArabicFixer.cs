// Replacement of the ArabicSupport plug-in's ArabicFixer, doing the real shaping from Unicode's tables
// (ArabicShaping.txt joining types, Arabic Presentation Forms-B U+FE70..U+FEFF, and the bidi
// algorithm's rules for putting the result in visual order for a left-to-right renderer).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace ArabicSupport
{
	public static class ArabicFixer
	{
		// Letters U+0621..U+064A: the isolated form in Presentation Forms-B (final = +1, initial = +2,
		// medial = +3), 0 where the block has none.
		static readonly ushort[] Isolated = {
			0xFE80, 0xFE81, 0xFE83, 0xFE85, 0xFE87, 0xFE89, 0xFE8D, 0xFE8F, 0xFE93, 0xFE95,
			0xFE99, 0xFE9D, 0xFEA1, 0xFEA5, 0xFEA9, 0xFEAB, 0xFEAD, 0xFEAF, 0xFEB1, 0xFEB5,
			0xFEB9, 0xFEBD, 0xFEC1, 0xFEC5, 0xFEC9, 0xFECD, 0, 0, 0, 0,
			0, 0, 0xFED1, 0xFED5, 0xFED9, 0xFEDD, 0xFEE1, 0xFEE5, 0xFEE9, 0xFEED,
			0xFEEF, 0xFEF1,
		};

		// Joining types of U+0621..U+064A (D dual, R right, U none, C join-causing tatweel).
		// The letters without forms in the block (U+063B..U+063F) stay unshaped, so they join
		// nothing; alef maksura has only isolated and final forms there, so it joins as R.
		const string Joining = "URRRRDRDRDDDDDRRRRDDDDDDDDUUUUUCDDDDDDDRRD";

		// Alef variants after lam: madda, hamza above, hamza below, plain; ligatures from U+FEF5.
		const string Alefs = "\u0622\u0623\u0625\u0627";

		const string Mirrored = "()[]{}<>\u00AB\u00BB\u2039\u203A";

		enum Bidi { L, R, AL, EN, AN, ES, CS, ET, NSM, WS, S, ON }

		public static string Fix(string str, bool showTashkeel, bool useHinduNumbers)
		{
			if (string.IsNullOrEmpty(str))
				return str;
			var shaped = Shape(str, showTashkeel);
			// Each line is a paragraph of its own; the line breaks stay where they are.
			var result = new StringBuilder(shaped.Length);
			int start = 0;
			for (int i = 0; i <= shaped.Length; i++)
			{
				if (i < shaped.Length && shaped[i] != '\n' && shaped[i] != '\r')
					continue;
				result.Append(Reorder(shaped.Substring(start, i - start)));
				if (i < shaped.Length)
					result.Append(shaped[i]);
				start = i + 1;
			}
			// The digits' glyphs change after ordering: they are still placed as the digits written.
			if (useHinduNumbers)
				for (int i = 0; i < result.Length; i++)
					if (result[i] >= '0' && result[i] <= '9')
						result[i] = (char)(result[i] - '0' + 0x0660);
			return result.ToString();
		}

		static char JoiningType(char c)
		{
			if (c >= '\u0621' && c <= '\u064A')
				return Joining[c - 0x0621];
			if (c == '\u200D')
				return 'C';
			if (c == '\u200C')
				return 'U';
			// Not listed in ArabicShaping.txt: Mn, Me and Cf are transparent, the rest non-joining.
			var cat = CharUnicodeInfo.GetUnicodeCategory(c);
			return cat == UnicodeCategory.NonSpacingMark || cat == UnicodeCategory.EnclosingMark
				|| cat == UnicodeCategory.Format ? 'T' : 'U';
		}

		// The harakat dropped without tashkeel: tanwin, short vowels, shadda, sukun, the other
		// vowel signs and the superscript alef (madda and hamza above/below change the letter).
		static bool IsHaraka(char c)
		{
			return (c >= '\u064B' && c <= '\u0652') || (c >= '\u0656' && c <= '\u065E') || c == '\u0670';
		}

		// The nearest non-transparent character in direction dir, or -1.
		static int Neighbour(char[] types, int i, int dir)
		{
			for (i += dir; i >= 0 && i < types.Length; i += dir)
				if (types[i] != 'T')
					return i;
			return -1;
		}

		// Letters to presentation forms, in logical order.
		static string Shape(string s, bool showTashkeel)
		{
			var types = new char[s.Length];
			for (int i = 0; i < s.Length; i++)
				types[i] = JoiningType(s[i]);
			var sb = new StringBuilder(s.Length);
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i], t = types[i];
				if (t == 'T')
				{
					if (showTashkeel || !IsHaraka(c))
						sb.Append(c);
					continue;
				}
				if (t != 'D' && t != 'R')
				{
					// Hamza has its isolated form; other non-joining characters stay as they are.
					sb.Append(c == '\u0621' ? '\uFE80' : c);
					continue;
				}
				int prev = Neighbour(types, i, -1), next = Neighbour(types, i, 1);
				bool joinsPrev = prev >= 0 && (types[prev] == 'D' || types[prev] == 'C');
				int alef = c == '\u0644' && next >= 0 ? Alefs.IndexOf(s[next]) : -1;
				if (alef >= 0)
				{
					// Lam-alef: one ligature, isolated or final; the marks of both follow it.
					sb.Append((char)(0xFEF5 + 2 * alef + (joinsPrev ? 1 : 0)));
					for (int k = i + 1; k < next; k++)
						if (showTashkeel || !IsHaraka(s[k]))
							sb.Append(s[k]);
					i = next;
					continue;
				}
				bool joinsNext = t == 'D' && next >= 0 && types[next] != 'U';
				int form = joinsPrev ? (joinsNext ? 3 : 1) : (joinsNext ? 2 : 0);
				sb.Append((char)(Isolated[c - 0x0621] + form));
			}
			return sb.ToString();
		}

		static Bidi Class(char c)
		{
			if (c >= '0' && c <= '9')
				return Bidi.EN;
			if ((c >= '\u0660' && c <= '\u0669') || c == '\u066B' || c == '\u066C')
				return Bidi.AN;
			if (c >= '\u06F0' && c <= '\u06F9')
				return Bidi.EN;
			if (c == '+' || c == '-')
				return Bidi.ES;
			if (",.:/\u00A0\u060C".IndexOf(c) >= 0)
				return Bidi.CS;
			if ("#$%\u00A2\u00A3\u00A5\u00B0\u066A".IndexOf(c) >= 0)
				return Bidi.ET;
			if (c == '\t')
				return Bidi.S;
			if (c == '\u200E')
				return Bidi.L;
			if (c == '\u200F')
				return Bidi.R;
			if (c == '\u061C')
				return Bidi.AL;
			var cat = CharUnicodeInfo.GetUnicodeCategory(c);
			// Marks, and format characters taken as ignorable, go with the character before them.
			if (cat == UnicodeCategory.NonSpacingMark || cat == UnicodeCategory.EnclosingMark
				|| cat == UnicodeCategory.Format)
				return Bidi.NSM;
			if (c >= '\u0590' && c <= '\u05FF')
				return Bidi.R;
			if ((c >= '\u0600' && c <= '\u06FF') || (c >= '\u0750' && c <= '\u077F')
				|| (c >= '\u08A0' && c <= '\u08FF') || (c >= '\uFB50' && c <= '\uFDFF')
				|| (c >= '\uFE70' && c <= '\uFEFE'))
				return Bidi.AL;
			if (char.IsWhiteSpace(c))
				return Bidi.WS;
			return char.IsLetterOrDigit(c) || cat == UnicodeCategory.SpacingCombiningMark ? Bidi.L : Bidi.ON;
		}

		static bool Strong(Bidi b)
		{
			return b == Bidi.L || b == Bidi.R || b == Bidi.AL;
		}

		// One paragraph (no explicit embeddings) from logical to visual order, by the rules
		// P2-P3, W1-W7, N1-N2, I1-I2, L1, L2 and L4 of the bidi algorithm. A mark stays after its
		// base so that a left-to-right renderer draws it on that base.
		static string Reorder(string s)
		{
			int n = s.Length;
			var orig = new Bidi[n];
			var cls = new Bidi[n];
			for (int i = 0; i < n; i++)
				cls[i] = orig[i] = Class(s[i]);
			int para = 0;
			foreach (var b in orig)
				if (Strong(b))
				{
					para = b == Bidi.L ? 0 : 1;
					break;
				}
			var sos = para == 1 ? Bidi.R : Bidi.L;

			// W1-W3.
			var last = sos;
			for (int i = 0; i < n; i++)
			{
				if (cls[i] == Bidi.NSM)
					cls[i] = i == 0 ? sos : cls[i - 1];
				if (Strong(cls[i]))
					last = cls[i];
				else if (cls[i] == Bidi.EN && last == Bidi.AL)
					cls[i] = Bidi.AN;
			}
			for (int i = 0; i < n; i++)
				if (cls[i] == Bidi.AL)
					cls[i] = Bidi.R;
			// W4: a single separator between two numbers of the same kind.
			for (int i = 1; i + 1 < n; i++)
			{
				var p = cls[i - 1];
				if (p != cls[i + 1])
					continue;
				if ((cls[i] == Bidi.ES && p == Bidi.EN) || (cls[i] == Bidi.CS && (p == Bidi.EN || p == Bidi.AN)))
					cls[i] = p;
			}
			// W5: terminators next to a European number; W6: other separators and terminators.
			for (int i = 0; i < n; i++)
			{
				if (cls[i] != Bidi.ET)
					continue;
				int j = i;
				while (j < n && cls[j] == Bidi.ET)
					j++;
				bool en = (i > 0 && cls[i - 1] == Bidi.EN) || (j < n && cls[j] == Bidi.EN);
				for (int k = i; k < j; k++)
					cls[k] = en ? Bidi.EN : Bidi.ON;
				i = j - 1;
			}
			for (int i = 0; i < n; i++)
				if (cls[i] == Bidi.ES || cls[i] == Bidi.CS)
					cls[i] = Bidi.ON;
			// W7.
			last = sos;
			for (int i = 0; i < n; i++)
			{
				if (cls[i] == Bidi.L || cls[i] == Bidi.R)
					last = cls[i];
				else if (cls[i] == Bidi.EN && last == Bidi.L)
					cls[i] = Bidi.L;
			}
			// N1-N2: neutrals take the direction around them when both sides agree (numbers
			// count as R), else the paragraph's.
			for (int i = 0; i < n; i++)
			{
				if (!IsNeutral(cls[i]))
					continue;
				int j = i;
				while (j < n && IsNeutral(cls[j]))
					j++;
				var before = i == 0 ? sos : Direction(cls[i - 1]);
				var after = j == n ? sos : Direction(cls[j]);
				var dir = before == after ? before : sos;
				for (int k = i; k < j; k++)
					cls[k] = dir;
				i = j - 1;
			}
			// I1-I2.
			var levels = new int[n];
			for (int i = 0; i < n; i++)
			{
				if (para == 0)
					levels[i] = cls[i] == Bidi.R ? 1 : cls[i] == Bidi.L ? 0 : 2;
				else
					levels[i] = cls[i] == Bidi.R ? 1 : 2;
			}
			// L1: tabs and the whitespace before them or at the end go back to the paragraph level.
			bool trailing = true;
			for (int i = n - 1; i >= 0; i--)
			{
				if (orig[i] == Bidi.S)
					trailing = true;
				else if (orig[i] != Bidi.WS)
				{
					trailing = false;
					continue;
				}
				if (trailing)
					levels[i] = para;
			}

			// L2 on clusters (a base and the marks after it).
			var clusters = new List<string>();
			var clusterLevels = new List<int>();
			for (int i = 0; i < n; i++)
			{
				if (i > 0 && orig[i] == Bidi.NSM)
				{
					clusters[clusters.Count - 1] += s[i];
					continue;
				}
				clusters.Add(s[i].ToString());
				clusterLevels.Add(levels[i]);
			}
			int max = 0, minOdd = int.MaxValue;
			foreach (int lv in clusterLevels)
			{
				max = Math.Max(max, lv);
				if (lv % 2 == 1)
					minOdd = Math.Min(minOdd, lv);
			}
			for (int lv = max; lv >= minOdd; lv--)
			{
				for (int i = 0; i < clusters.Count; i++)
				{
					if (clusterLevels[i] < lv)
						continue;
					int j = i;
					while (j < clusters.Count && clusterLevels[j] >= lv)
						j++;
					clusters.Reverse(i, j - i);
					clusterLevels.Reverse(i, j - i);
					i = j;
				}
			}
			// L4: paired punctuation in right-to-left text shows its mirror.
			var sb = new StringBuilder(n);
			for (int i = 0; i < clusters.Count; i++)
			{
				string cl = clusters[i];
				int m = clusterLevels[i] % 2 == 1 ? Mirrored.IndexOf(cl[0]) : -1;
				if (m >= 0)
					cl = Mirrored[m ^ 1] + cl.Substring(1);
				sb.Append(cl);
			}
			return sb.ToString();
		}

		static bool IsNeutral(Bidi b)
		{
			return b == Bidi.WS || b == Bidi.S || b == Bidi.ON;
		}

		static Bidi Direction(Bidi b)
		{
			return b == Bidi.L ? Bidi.L : Bidi.R;
		}
	}
}
