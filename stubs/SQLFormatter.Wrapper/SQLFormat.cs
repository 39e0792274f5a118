/*
 * Stand-in for SQLFormatter.Wrapper, which no registry serves: it hands the parsing and formatting
 * to Microsoft.SqlServer.TransactSql.ScriptDom and keeps the generator options in an XML file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SQLFormatter.Wrapper
{
    public class SQLFormat
    {
        private static readonly XmlSerializer s_serializer = new XmlSerializer(typeof(SqlScriptGeneratorOptions));
        private SqlScriptGeneratorOptions m_options = new SqlScriptGeneratorOptions();
        private string m_formattedSQLString;

        /// <summary>
        /// Reads the generator options from the XML file that SaveConfiguration writes.
        /// </summary>
        public void LoadConfiguration(string path)
        {
            using (FileStream stream = File.OpenRead(path))
            {
                m_options = (SqlScriptGeneratorOptions)s_serializer.Deserialize(stream);
            }
        }

        public void SaveConfiguration(string path)
        {
            using (FileStream stream = File.Create(path))
            {
                s_serializer.Serialize(stream, m_options);
            }
        }

        /// <summary>
        /// Parses the T-SQL text and generates it anew with the options; throws with the parser's
        /// first error when the text does not parse.
        /// </summary>
        public void FormatSQLString(string sql)
        {
            IList<ParseError> errors;
            TSqlFragment fragment = new TSql160Parser(true).Parse(new StringReader(sql), out errors);
            if (errors.Count > 0)
            {
                throw new Exception("Line " + errors[0].Line + ", column " + errors[0].Column + ": " + errors[0].Message);
            }
            new Sql160ScriptGenerator(m_options).GenerateScript(fragment, out m_formattedSQLString);
        }

        public string GetFormattedSQLString()
        {
            return m_formattedSQLString;
        }
    }
}
