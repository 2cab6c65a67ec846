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
	internal class SqlStatement
	{
		/// <summary>
		/// A name = value pair; Parameter tells that Text names an @parameter rather than a literal.
		/// </summary>
		internal class NameValue
		{
			internal string Name;
			internal string Text;
			internal bool Parameter;
		}

		/// <summary>EXEC, SELECT, INSERT, UPDATE, DELETE, or RAW for text taken as it is (Q).</summary>
		internal string Kind;
		internal string Name;
		internal List<string> Columns = new List<string>();
		internal List<NameValue> Values = new List<NameValue>();
		internal List<NameValue> Where = new List<NameValue>();

		private enum TokenKind { Word, Quoted, Text, Number, Parameter, Symbol, End }

		private class Token
		{
			internal TokenKind Type;
			internal string Text;
			internal int Position;
		}

		// Words that are not names unless written in [brackets].
		private static string[] Reserved = { "SELECT", "FROM", "WHERE", "AND", "INSERT", "INTO", "VALUES", "UPDATE", "SET", "DELETE" };

		private List<Token> tokens;
		private int at;

		public static SqlStatement Raw(string text)
		{
			SqlStatement statement = new SqlStatement();
			statement.Kind = "RAW";
			statement.Name = text.Trim();
			return statement;
		}

		public static SqlStatement[] Parse(string sql)
		{
			SqlStatement parser = new SqlStatement();
			parser.tokens = Tokenize(sql);
			parser.at = 0;
			List<SqlStatement> statements = new List<SqlStatement>();
			while (parser.Peek().Type != TokenKind.End)
			{
				if (parser.IsSymbol(";"))
				{
					parser.at++;
					continue;
				}
				statements.Add(parser.Statement());
				if (parser.Peek().Type != TokenKind.End)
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

		private static OperationException Error(string message)
		{
			return new OperationException("SQL syntax error", message);
		}

		private SqlStatement Statement()
		{
			SqlStatement s = new SqlStatement();
			string verb = Keyword();
			switch (verb)
			{
				case "EXEC":
				case "EXECUTE":
					s.Kind = "EXEC";
					s.Name = ReadName();
					if (Peek().Type == TokenKind.Parameter)
					{
						do
						{
							NameValue v = new NameValue();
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
						NameValue v = new NameValue();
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
						NameValue v = new NameValue();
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

		private void Conditions(SqlStatement s)
		{
			do
			{
				NameValue v = new NameValue();
				v.Name = ReadName();
				Expect("=");
				Value(v);
				s.Where.Add(v);
			} while (AcceptKeyword("AND"));
		}

		private void Value(NameValue v)
		{
			Token t = Next();
			if (t.Type == TokenKind.Parameter)
			{
				v.Parameter = true;
			}
			else if (t.Type != TokenKind.Text && t.Type != TokenKind.Number)
			{
				throw Unexpected(t, "a value");
			}
			v.Text = t.Text;
		}

		private string ReadName()
		{
			Token t = Next();
			if (t.Type != TokenKind.Word && t.Type != TokenKind.Quoted || t.Type == TokenKind.Word && Array.IndexOf(Reserved, t.Text.ToUpperInvariant()) >= 0)
			{
				throw Unexpected(t, "a name");
			}
			return t.Text;
		}

		private string Keyword()
		{
			Token t = Next();
			if (t.Type != TokenKind.Word)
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
			if (t.Type != TokenKind.End)
			{
				at++;
			}
			return t;
		}

		private bool IsSymbol(string symbol)
		{
			return Peek().Type == TokenKind.Symbol && Peek().Text == symbol;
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
			if (Peek().Type == TokenKind.Word && string.Equals(Peek().Text, keyword, StringComparison.OrdinalIgnoreCase))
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

		private static OperationException Unexpected(Token t, string expected)
		{
			string found = t.Type == TokenKind.End ? "the end of the text" : "'" + t.Text + "'";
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
					t.Type = TokenKind.End;
					return list;
				}
				char c = sql[i];
				if (c == '\'' || c == '[')
				{
					t.Type = c == '[' ? TokenKind.Quoted : TokenKind.Text;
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
						t.Type = TokenKind.Parameter;
						t.Text = sql.Substring(start + 1, i - start - 1);
						if (t.Text.Length == 0)
						{
							throw Error("A parameter name must follow '@' at position " + start + ".");
						}
					}
					else
					{
						t.Type = TokenKind.Word;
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
					t.Type = TokenKind.Number;
					t.Text = sql.Substring(start, i - start);
				}
				else if ("(),=*;".IndexOf(c) >= 0)
				{
					t.Type = TokenKind.Symbol;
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
