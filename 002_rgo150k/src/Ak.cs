using System;
using System.Collections.Generic;
using System.Text;

namespace rgo150k
{
	/// <summary>
	/// One statement. e parses SQL text: EXEC|EXECUTE name [@p = value, ...];
	/// SELECT cols FROM table [WHERE col = value [AND ...]]; INSERT INTO table (cols) VALUES (...);
	/// UPDATE table SET col = value, ... WHERE ...; DELETE FROM table WHERE ...; statements are
	/// separated by ';'. A value is a quoted literal, a number or an @parameter; a name may be
	/// written in [brackets] with \ escapes.
	/// </summary>
	internal class Ak
	{
		/// <summary>
		/// A name = value pair; Parameter tells that Text names an @parameter rather than a literal.
		/// </summary>
		internal class V
		{
			internal string Name;
			internal string Text;
			internal bool Parameter;
		}

		/// <summary>EXEC, SELECT, INSERT, UPDATE, DELETE, or RAW for text taken as it is (Q).</summary>
		internal string Kind;
		internal string Name;
		internal List<string> Columns = new List<string>();
		internal List<V> Values = new List<V>();
		internal List<V> Where = new List<V>();

		private enum T { Word, Quoted, Text, Number, Parameter, Symbol, End }

		private class Token
		{
			internal T Type;
			internal string Text;
			internal int Position;
		}

		// Words that are not names unless written in [brackets].
		private static string[] Reserved = { "SELECT", "FROM", "WHERE", "AND", "INSERT", "INTO", "VALUES", "UPDATE", "SET", "DELETE" };

		private List<Token> tokens;
		private int at;

		public static Ak Q(string text)
		{
			Ak statement = new Ak();
			statement.Kind = "RAW";
			statement.Name = text.Trim();
			return statement;
		}

		public static Ak[] e(string sql)
		{
			Ak parser = new Ak();
			parser.tokens = Tokenize(sql);
			parser.at = 0;
			List<Ak> statements = new List<Ak>();
			while (parser.Peek().Type != T.End)
			{
				if (parser.IsSymbol(";"))
				{
					parser.at++;
					continue;
				}
				statements.Add(parser.Statement());
				if (parser.Peek().Type != T.End)
				{
					parser.Expect(";");
				}
			}
			if (statements.Count == 0)
			{
				throw Error("The command text holds no statement.");
			}
			return statements.ToArray();
		}

		private static rb Error(string message)
		{
			return new rb("SQL syntax error", message);
		}

		private Ak Statement()
		{
			Ak s = new Ak();
			string verb = Keyword();
			switch (verb)
			{
				case "EXEC":
				case "EXECUTE":
					s.Kind = "EXEC";
					s.Name = ReadName();
					if (Peek().Type == T.Parameter)
					{
						do
						{
							V v = new V();
							v.Name = Next().Text;
							Expect("=");
							Value(v);
							s.Values.Add(v);
						} while (Accept(","));
					}
					break;
				case "SELECT":
					s.Kind = verb;
					if (Accept("*"))
					{
						s.Columns.Add("*");
					}
					else
					{
						do
						{
							s.Columns.Add(ReadName());
						} while (Accept(","));
					}
					ExpectKeyword("FROM");
					s.Name = ReadName();
					if (AcceptKeyword("WHERE"))
					{
						Conditions(s);
					}
					break;
				case "INSERT":
					s.Kind = verb;
					ExpectKeyword("INTO");
					s.Name = ReadName();
					Expect("(");
					List<string> columns = new List<string>();
					do
					{
						columns.Add(ReadName());
					} while (Accept(","));
					Expect(")");
					ExpectKeyword("VALUES");
					Expect("(");
					int i = 0;
					do
					{
						if (i >= columns.Count)
						{
							throw Error("INSERT has more values than columns.");
						}
						V v = new V();
						v.Name = columns[i++];
						Value(v);
						s.Values.Add(v);
					} while (Accept(","));
					Expect(")");
					if (i != columns.Count)
					{
						throw Error("INSERT has fewer values than columns.");
					}
					break;
				case "UPDATE":
					s.Kind = verb;
					s.Name = ReadName();
					ExpectKeyword("SET");
					do
					{
						V v = new V();
						v.Name = ReadName();
						Expect("=");
						Value(v);
						s.Values.Add(v);
					} while (Accept(","));
					ExpectKeyword("WHERE");
					Conditions(s);
					break;
				case "DELETE":
					s.Kind = verb;
					ExpectKeyword("FROM");
					s.Name = ReadName();
					ExpectKeyword("WHERE");
					Conditions(s);
					break;
				default:
					throw Error("Unknown statement '" + verb + "': expected EXEC, SELECT, INSERT, UPDATE or DELETE.");
			}
			return s;
		}

		private void Conditions(Ak s)
		{
			do
			{
				V v = new V();
				v.Name = ReadName();
				Expect("=");
				Value(v);
				s.Where.Add(v);
			} while (AcceptKeyword("AND"));
		}

		private void Value(V v)
		{
			Token t = Next();
			if (t.Type == T.Parameter)
			{
				v.Parameter = true;
			}
			else if (t.Type != T.Text && t.Type != T.Number)
			{
				throw Unexpected(t, "a value");
			}
			v.Text = t.Text;
		}

		private string ReadName()
		{
			Token t = Next();
			if (t.Type != T.Word && t.Type != T.Quoted || t.Type == T.Word && Array.IndexOf(Reserved, t.Text.ToUpperInvariant()) >= 0)
			{
				throw Unexpected(t, "a name");
			}
			return t.Text;
		}

		private string Keyword()
		{
			Token t = Next();
			if (t.Type != T.Word)
			{
				throw Unexpected(t, "a keyword");
			}
			return t.Text.ToUpperInvariant();
		}

		private Token Peek()
		{
			return tokens[at];
		}

		private Token Next()
		{
			Token t = tokens[at];
			if (t.Type != T.End)
			{
				at++;
			}
			return t;
		}

		private bool IsSymbol(string symbol)
		{
			return Peek().Type == T.Symbol && Peek().Text == symbol;
		}

		private bool Accept(string symbol)
		{
			if (IsSymbol(symbol))
			{
				at++;
				return true;
			}
			return false;
		}

		private void Expect(string symbol)
		{
			if (!Accept(symbol))
			{
				throw Unexpected(Peek(), "'" + symbol + "'");
			}
		}

		private bool AcceptKeyword(string keyword)
		{
			if (Peek().Type == T.Word && string.Equals(Peek().Text, keyword, StringComparison.OrdinalIgnoreCase))
			{
				at++;
				return true;
			}
			return false;
		}

		private void ExpectKeyword(string keyword)
		{
			if (!AcceptKeyword(keyword))
			{
				throw Unexpected(Peek(), keyword);
			}
		}

		private static rb Unexpected(Token t, string expected)
		{
			string found = t.Type == T.End ? "the end of the text" : "'" + t.Text + "'";
			return Error("Expected " + expected + " at position " + t.Position + " but found " + found + ".");
		}

		private static List<Token> Tokenize(string sql)
		{
			List<Token> list = new List<Token>();
			int i = 0;
			while (true)
			{
				while (i < sql.Length && char.IsWhiteSpace(sql[i]))
				{
					i++;
				}
				Token t = new Token();
				t.Position = i;
				list.Add(t);
				if (i >= sql.Length)
				{
					t.Type = T.End;
					return list;
				}
				char c = sql[i];
				if (c == '\'' || c == '[')
				{
					t.Type = c == '[' ? T.Quoted : T.Text;
					StringBuilder text = new StringBuilder();
					i++;
					while (true)
					{
						if (i >= sql.Length)
						{
							throw Error("Unclosed " + (c == '[' ? "[name" : "quoted value") + " at position " + t.Position + ".");
						}
						if (c == '\'' && sql[i] == '\'')
						{
							if (i + 1 < sql.Length && sql[i + 1] == '\'')
							{
								text.Append('\'');
								i += 2;
								continue;
							}
							break;
						}
						if (c == '[' && sql[i] == '\\' && i + 1 < sql.Length)
						{
							text.Append(sql[i + 1]);
							i += 2;
							continue;
						}
						if (c == '[' && sql[i] == ']')
						{
							break;
						}
						text.Append(sql[i++]);
					}
					i++;
					t.Text = text.ToString();
				}
				else if (c == '@' || char.IsLetter(c) || c == '_')
				{
					int start = i;
					if (c == '@')
					{
						i++;
					}
					while (i < sql.Length && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '#'))
					{
						i++;
					}
					if (c == '@')
					{
						t.Type = T.Parameter;
						t.Text = sql.Substring(start + 1, i - start - 1);
						if (t.Text.Length == 0)
						{
							throw Error("A parameter name must follow '@' at position " + start + ".");
						}
					}
					else
					{
						t.Type = T.Word;
						t.Text = sql.Substring(start, i - start);
					}
				}
				else if (char.IsDigit(c) || ((c == '-' || c == '.') && i + 1 < sql.Length && char.IsDigit(sql[i + 1])))
				{
					int start = i++;
					while (i < sql.Length && (char.IsDigit(sql[i]) || sql[i] == '.'))
					{
						i++;
					}
					t.Type = T.Number;
					t.Text = sql.Substring(start, i - start);
				}
				else if ("(),=*;".IndexOf(c) >= 0)
				{
					t.Type = T.Symbol;
					t.Text = c.ToString();
					i++;
				}
				else
				{
					throw Error("Unexpected character '" + c + "' at position " + i + ".");
				}
			}
		}
	}
}
