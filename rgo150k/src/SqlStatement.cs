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
			/// <summary>
			/// For an EXEC argument this is the parameter name without its '@'.
			/// </summary>
			internal string Name;
			/// <summary>
			/// Holds a literal with its quotes removed and '' collapsed, a number as written, or a
			/// parameter name without '@'.
			/// </summary>
			internal string Text;
			internal bool Parameter;
		}

		/// <summary>EXEC, SELECT, INSERT, UPDATE, DELETE, or RAW for text taken as it is (Q).</summary>
		internal string Kind;
		/// <summary>
		/// The table for SELECT, INSERT, UPDATE and DELETE, the procedure for EXEC, or the trimmed
		/// text for RAW.
		/// </summary>
		internal string Name;
		/// <summary>
		/// Filled only by SELECT. A lone "*" entry stands for all columns.
		/// </summary>
		internal List<string> Columns = new List<string>();
		/// <summary>
		/// Holds EXEC arguments, INSERT values and UPDATE SET pairs, in written order.
		/// </summary>
		internal List<NameValue> Values = new List<NameValue>();
		/// <summary>
		/// Equality conditions joined by AND. No other operator and no OR is parsed.
		/// </summary>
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

		/// <summary>
		/// The instance that Parse builds only walks these tokens. Each statement it returns is a
		/// separate new SqlStatement.
		/// </summary>
		private List<Token> tokens;
		private int tokenIndex;

		/// <summary>
		/// Builds a statement without tokenizing anything. The whole text, trimmed, goes into Name.
		/// </summary>
		public static SqlStatement Raw(string text)
		{
			SqlStatement statement = new SqlStatement();
			statement.Kind = "RAW";
			statement.Name = text.Trim();
			return statement;
		}

		/// <summary>
		/// Stray ';' are skipped, so ";;SELECT * FROM t;" yields one statement. Empty or blank text
		/// throws, because no statement remains.
		/// </summary>
		public static SqlStatement[] Parse(string sql)
		{
			SqlStatement parser = new SqlStatement();
			parser.tokens = Tokenize(sql);
			parser.tokenIndex = 0;
			List<SqlStatement> statements = new List<SqlStatement>();
			while (parser.Peek().Type != TokenKind.End)
			{
				if (parser.IsSymbol(";"))
				{
					parser.tokenIndex++;
					continue;
				}
				statements.Add(parser.Statement());
				if (parser.Peek().Type != TokenKind.End)
				{
					// A statement must be followed by ';' or by the end. For example, "SELECT *
					// FROM a SELECT * FROM b" fails here.
					parser.Expect(";");
				}
			}
			if (statements.Count == 0)
			{
				throw Error("The command text holds no statement.");
			}
			return statements.ToArray();
		}

		/// <summary>
		/// The exception is returned so callers can write "throw Error(...)" and the compiler sees
		/// that branch end.
		/// </summary>
		private static OperationException Error(string message)
		{
			return new OperationException("SQL syntax error", message);
		}

		private SqlStatement Statement()
		{
			SqlStatement statement = new SqlStatement();
			string verb = Keyword();
			switch (verb)
			{
				case "EXEC":
				case "EXECUTE":
					statement.Kind = "EXEC";
					statement.Name = ReadName();
					// Arguments are optional. They are read only when an @name follows the
					// procedure name.
					if (Peek().Type == TokenKind.Parameter)
					{
						do
						{
							NameValue pair = new NameValue();
							pair.Name = Next().Text;
							Expect("=");
							Value(pair);
							statement.Values.Add(pair);
						} while (Accept(","));
					}
					break;
				case "SELECT":
					statement.Kind = verb;
					// '*' is accepted only on its own. "SELECT *, a" fails at the comma, where
					// FROM is expected.
					if (Accept("*"))
					{
						statement.Columns.Add("*");
					}
					else
					{
						do
						{
							statement.Columns.Add(ReadName());
						} while (Accept(","));
					}
					ExpectKeyword("FROM");
					statement.Name = ReadName();
					if (AcceptKeyword("WHERE"))
					{
						Conditions(statement);
					}
					break;
				case "INSERT":
					statement.Kind = verb;
					ExpectKeyword("INTO");
					statement.Name = ReadName();
					Expect("(");
					List<string> columns = new List<string>();
					do
					{
						columns.Add(ReadName());
					} while (Accept(","));
					Expect(")");
					ExpectKeyword("VALUES");
					Expect("(");
					// Values pair with columns by position, so (a, b) VALUES (1, 2) gives a = 1
					// and b = 2. The counts must match in both directions.
					int i = 0;
					do
					{
						// Checked before indexing, so an extra value raises a syntax error instead
						// of an ArgumentOutOfRangeException.
						if (i >= columns.Count)
						{
							throw Error("INSERT has more values than columns.");
						}
						NameValue pair = new NameValue();
						pair.Name = columns[i++];
						Value(pair);
						statement.Values.Add(pair);
					} while (Accept(","));
					Expect(")");
					if (i != columns.Count)
					{
						throw Error("INSERT has fewer values than columns.");
					}
					break;
				case "UPDATE":
					statement.Kind = verb;
					statement.Name = ReadName();
					ExpectKeyword("SET");
					do
					{
						NameValue pair = new NameValue();
						pair.Name = ReadName();
						Expect("=");
						Value(pair);
						statement.Values.Add(pair);
					} while (Accept(","));
					// UPDATE and DELETE require a WHERE clause. Only SELECT may leave it out.
					ExpectKeyword("WHERE");
					Conditions(statement);
					break;
				case "DELETE":
					statement.Kind = verb;
					ExpectKeyword("FROM");
					statement.Name = ReadName();
					ExpectKeyword("WHERE");
					Conditions(statement);
					break;
				default:
					throw Error("Unknown statement '" + verb + "': expected EXEC, SELECT, INSERT, UPDATE or DELETE.");
			}
			return statement;
		}

		private void Conditions(SqlStatement statement)
		{
			do
			{
				NameValue pair = new NameValue();
				pair.Name = ReadName();
				Expect("=");
				Value(pair);
				statement.Where.Add(pair);
			} while (AcceptKeyword("AND"));
		}

		private void Value(NameValue pair)
		{
			Token token = Next();
			if (token.Type == TokenKind.Parameter)
			{
				pair.Parameter = true;
			}
			else if (token.Type != TokenKind.Text && token.Type != TokenKind.Number)
			{
				throw Unexpected(token, "a value");
			}
			pair.Text = token.Text;
		}

		private string ReadName()
		{
			Token token = Next();
			// && binds tighter than ||. A token fails if it is neither a word nor a [name], or if
			// it is a bare reserved word. [FROM] is a valid name and FROM is not. EXEC and EXECUTE
			// are not reserved.
			if (token.Type != TokenKind.Word && token.Type != TokenKind.Quoted || token.Type == TokenKind.Word && Array.IndexOf(Reserved, token.Text.ToUpperInvariant()) >= 0)
			{
				throw Unexpected(token, "a name");
			}
			return token.Text;
		}

		private string Keyword()
		{
			Token token = Next();
			if (token.Type != TokenKind.Word)
			{
				throw Unexpected(token, "a keyword");
			}
			// Upper-cased so the switch in Statement matches any spelling.
			return token.Text.ToUpperInvariant();
		}

		private Token Peek()
		{
			return tokens[tokenIndex];
		}

		private Token Next()
		{
			// Never moves past End, so repeated reads at the end keep returning End and Peek stays
			// in range.
			Token token = tokens[tokenIndex];
			if (token.Type != TokenKind.End)
			{
				tokenIndex++;
			}
			return token;
		}

		private bool IsSymbol(string symbol)
		{
			return Peek().Type == TokenKind.Symbol && Peek().Text == symbol;
		}

		private bool Accept(string symbol)
		{
			if (IsSymbol(symbol))
			{
				tokenIndex++;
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
				tokenIndex++;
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

		private static OperationException Unexpected(Token token, string expected)
		{
			string found = token.Type == TokenKind.End ? "the end of the text" : "'" + token.Text + "'";
			return Error("Expected " + expected + " at position " + token.Position + " but found " + found + ".");
		}

		/// <summary>
		/// The list always ends with exactly one End token, and Peek and Next rely on it.
		/// </summary>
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
				Token token = new Token();
				// This is the zero-based index of the token's first character, as shown in error
				// messages.
				token.Position = i;
				list.Add(token);
				if (i >= sql.Length)
				{
					token.Type = TokenKind.End;
					return list;
				}
				char firstChar = sql[i];
				if (firstChar == '\'' || firstChar == '[')
				{
					token.Type = firstChar == '[' ? TokenKind.Quoted : TokenKind.Text;
					StringBuilder text = new StringBuilder();
					i++;
					while (true)
					{
						if (i >= sql.Length)
						{
							throw Error("Unclosed " + (firstChar == '[' ? "[name" : "quoted value") + " at position " + token.Position + ".");
						}
						// A doubled quote is an escaped quote, so 'it''s' gives it's.
						if (firstChar == '\'' && sql[i] == '\'')
						{
							if (i + 1 < sql.Length && sql[i + 1] == '\'')
							{
								text.Append('\'');
								i += 2;
								continue;
							}
							break;
						}
						// Inside [names] a backslash takes the next character as it is, so [a\]b]
						// gives a]b.
						if (firstChar == '[' && sql[i] == '\\' && i + 1 < sql.Length)
						{
							text.Append(sql[i + 1]);
							i += 2;
							continue;
						}
						if (firstChar == '[' && sql[i] == ']')
						{
							break;
						}
						text.Append(sql[i++]);
					}
					// Skips the closing quote or bracket, which is not part of the text.
					i++;
					token.Text = text.ToString();
				}
				else if (firstChar == '@' || char.IsLetter(firstChar) || firstChar == '_')
				{
					int start = i;
					if (firstChar == '@')
					{
						i++;
					}
					// After the first character, names and parameters may also contain digits, '_'
					// and '#'.
					while (i < sql.Length && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '#'))
					{
						i++;
					}
					if (firstChar == '@')
					{
						token.Type = TokenKind.Parameter;
						token.Text = sql.Substring(start + 1, i - start - 1);
						if (token.Text.Length == 0)
						{
							throw Error("A parameter name must follow '@' at position " + start + ".");
						}
					}
					else
					{
						token.Type = TokenKind.Word;
						token.Text = sql.Substring(start, i - start);
					}
				}
				else if (char.IsDigit(firstChar) || ((firstChar == '-' || firstChar == '.') && i + 1 < sql.Length && char.IsDigit(sql[i + 1])))
				{
					// A '-' or '.' starts a number only when a digit follows. "-5" and ".5" are
					// numbers, and a lone '-' falls through to the unexpected-character error.
					int start = i++;
					while (i < sql.Length && (char.IsDigit(sql[i]) || sql[i] == '.'))
					{
						i++;
					}
					token.Type = TokenKind.Number;
					// Kept as the written text. The value is not converted here.
					token.Text = sql.Substring(start, i - start);
				}
				else if ("(),=*;".IndexOf(firstChar) >= 0)
				{
					token.Type = TokenKind.Symbol;
					token.Text = firstChar.ToString();
					i++;
				}
				else
				{
					throw Error("Unexpected character '" + firstChar + "' at position " + i + ".");
				}
			}
		}
	}
}
