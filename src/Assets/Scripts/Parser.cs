using System;
using System.Collections.Generic;
using UnityEngine;
using System.Text.RegularExpressions;

/// <summary>
/// Reads a ';'-separated table keyed by its first column. The first line is a header and is
/// skipped.
/// </summary>
public class Parser
{
    private string m_sText = string.Empty;
    private int m_nColumns;
    private Dictionary<String, String[]> m_akTexts = new Dictionary<String, String[]>();

    // contructor
    public Parser(TextAsset kTextAsset, int nColums)
    {
        // check kTextAsset text
        if (kTextAsset == null || kTextAsset.text == string.Empty)
            return;

        // Reached only for non-empty text, otherwise the table stays empty.
        m_sText = kTextAsset.text;
        m_nColumns = nColums;

        parse();

        // release data
        m_sText = string.Empty;
    }

    // destructor
    ~Parser()
    {
    }

    // get text by id
    public virtual string text(string sId, int nColumn)
    {
        if (m_akTexts.ContainsKey(sId) == true
            && m_akTexts[sId].Length > nColumn)
        {
            String s = m_akTexts[sId][nColumn];
            // all \n add to linebreak
            s = Regex.Replace(s, "\\\\n", "\n");
            return s;
        }

        return string.Empty;
    }

    // return one row for an ID
    public String[] row(String sId)
    {
        if (m_akTexts.ContainsKey(sId) == true)
        {
            return m_akTexts[sId];
        }

        return null;
    }

    // return text by list index
    public String[] getRowFromListID(int nID)
    {
        // A negative or too-large index returns null.
        if (m_akTexts.Count > nID)
        {
            int nCounter = 0;
            foreach (KeyValuePair<String, String[]> kRow in m_akTexts)
            {
                if (nID == nCounter)
                {
                    return kRow.Value;
                }
                nCounter++;
            }
        }
        return null;
    }

    // return the rows
    public int rows()
    {
        return m_akTexts.Count;
    }

    // parse text file
    protected void parse()
    {
        // split text into tokens
        String[] asTokens = Regex.Split(m_sText, @";|\r\n");

        int nColumn = 0;
        // store first row with columns
        String[] asRow = new String[m_nColumns];

        // first, skip row with headlines and start with index 'm_nColumns'
        for (int i = m_nColumns; i < asTokens.Length; ++i)
        {
            // With 3 columns, tokens 3-5 form the first row, stored when i reaches 6. The i !=
            // m_nColumns test stops an empty flush at the start.
            if ((i % m_nColumns) == 0 && i != m_nColumns)
            {
                nColumn = 0;
                addRow(asRow);
                asRow = new String[m_nColumns];
            }
            asRow[nColumn] = asTokens[i];

            ++nColumn;
        }

        // A short last row keeps null in its missing columns.
        if (nColumn > 0)
            addRow(asRow);
    }

    // add one row to the list
    protected void addRow(String[] asEntries)
    {
        // Drops rows without an ID, such as one started by the empty token after a trailing CRLF.
        if (StringHelper.isStringEmpty(asEntries[0]) == true)
            return;
        // A duplicate ID makes Add throw ArgumentException, which ends the parse inside the
        // constructor.
        m_akTexts.Add(asEntries[0], asEntries);
    }
}
