/*
 * Groups the SCPI commands registered under one key in two separate lists, forwarded and not
 * forwarded, each added, found and removed by command text. A separate abbreviation table lets
 * ParseToAbbreviation rewrite the colon-separated parts of a command from full names to short
 * forms. The static members only pass their calls on to ScpiElement.
 */
using System;
using System.Collections.Generic;

namespace Framework
{
    public class ScpiPackBase
    {
        // 形式: 
        //    NAME ( :PARAM1, :PARAM2 ... )
        // NAME :: ASCII(':'を含まない)
        // PARAM[N] :: NAME=VALUE   or   VALUE

        private string m_key;
        /// <summary>
        /// Forwarded commands; Size and GetCommand(int) index this list only.
        /// </summary>
        private List<Command.CmdBase> m_Cmds;
        /// <summary>
        /// Pairs of short and full names, searched in insertion order.
        /// </summary>
        private List<ABBR> m_ABBRs;
        /// <summary>
        /// Kept apart from m_Cmds, so GetCommand and Size never see these.
        /// </summary>
        private List<Command.CmdBase> m_NotFwdCmds;

        public ScpiPackBase(string key)
        {
            m_key = key;
            m_Cmds = new List<Command.CmdBase>();
            m_ABBRs = new List<ABBR>();
            m_NotFwdCmds = new List<Command.CmdBase>();
        }

        public string GetKey()
        {
            return m_key;
        }

        // Command
        public void AddCommand(Command.CmdBase cmd)
        {
            m_Cmds.Add(cmd);
        }

        // NotFwdCommand
        public void AddNotFwdCommand(Command.CmdBase cmd)
        {
            m_NotFwdCmds.Add(cmd);
        }

        // Command
        public bool RemoveCommand(string command)
        {
            // Find returns the first command with matching text, or null. Remove(null) then
            // returns false, so a missing command gives false, and duplicates are removed one per
            // call.
            Command.CmdBase fcmd = m_Cmds.Find(delegate (Command.CmdBase c)
            {
                return c.GetText() == command;
            }
            );

            return m_Cmds.Remove(fcmd);
        }

        // NotFwdCommand
        public bool RemoveNotFwdCommand(string command)
        {
            Command.CmdBase fcmd = m_NotFwdCmds.Find(delegate (Command.CmdBase c)
            {
                return c.GetText() == command;
            }
            );

            return m_NotFwdCmds.Remove(fcmd);
        }

        // Command
        public Command.CmdBase GetCommand(string text)
        {
            Command.CmdBase fcmd = m_Cmds.Find(delegate (Command.CmdBase c)
            {
                return c.GetText() == text;
            }
            );

            // A missing command throws here, while GetNotFwdCommand returns null for the same
            // case.
            if (fcmd == null)
                throw new KeyNotFoundException("No such a Command in ScpiPackBase.GetCommand(): " + text);

            return fcmd;
        }

        // NotFwdCommand
        public Command.CmdBase GetNotFwdCommand(string text)
        {
            Command.CmdBase fcmd = m_NotFwdCmds.Find(delegate (Command.CmdBase c)
            {
                return c.GetText() == text;
            }
            );

            return fcmd;
        }

        // Command
        public int Size()
        {
            return m_Cmds.Count;
        }

        // NotFwdCommand
        public int NotFwdCmdSize()
        {
            return m_NotFwdCmds.Count;
        }

        // Command
        public Command.CmdBase GetCommand(int index)
        {
            // An index outside 0 to Size()-1 returns null instead of throwing.
            if (index < 0 || index >= Size())
                return null;

            return m_Cmds[index];
        }

        internal class ABBR
        {
            public string m_AbbreviationName;
            public string m_LegalName;

            public ABBR(string abbr, string legal)
            {
                m_AbbreviationName = abbr;
                m_LegalName = legal;
            }
        }

        public void AddAbbreviation(string abbr, string legal)
        {
            m_ABBRs.Add(new ABBR(abbr, legal));
        }

        /// <summary>
        /// Splits on ':' and replaces each part on its own; for example, "SOURCE:PATTERN" is
        /// handled as "SOURCE" and "PATTERN", then joined back with ':'.
        /// </summary>
        internal string ParseToAbbreviation(string cmd)
        {
            // 構文解析
            // ':'で分割
            string[] name = cmd.Split(new char[] { ':' });

            // 正式名称の検索
            for (int i = 0; i < name.Length; i++)
            {
                ABBR fabbr = m_ABBRs.Find(delegate (ABBR a)
                {
                    // The match ignores case through ToUpper: with the pair ("SOUR","SOURCE"), the
                    // part "source" becomes "SOUR". The first matching pair wins, and unmatched
                    // parts keep their original text and case.
                    return (a.m_LegalName.ToUpper() == name[i].ToUpper());
                }
                );
                if (fabbr != null)
                {
                    name[i] = fabbr.m_AbbreviationName;
                }
            }

            // 文字列結合
            return (string.Join(":", name));
        }

        /// <summary>
        /// These numeric values reach ScpiElement.Start unchanged through Start.
        /// </summary>
        public enum ScpiIf
        {
            Ether = 3,
            Gpib = 2
        }

        /// <summary>
        /// Like the other static members, this holds no state of its own and returns what
        /// ScpiElement returns.
        /// </summary>
        public static bool SetLocal(bool closeFromRemote)
        {
            return ScpiElement.SetLocal(closeFromRemote);
        }

        public static bool IsRemote()
        {
            return ScpiElement.IsRemote();
        }

        public static bool Start(ScpiIf sif, ushort eport, ushort gport)
        {
            return ScpiElement.Start(sif, eport, gport);
        }

        public static void Finish()
        {
            ScpiElement.Finish();
        }
    }
} // namespace
