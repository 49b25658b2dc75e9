/*
 * Answers SCPI fetch queries by reading current values from the shared Models parameter store and
 * turning them into reply text. Every handler has the same shape: it checks the argument count,
 * matches the first argument against a fixed set of mnemonics, writes the text into the out reply,
 * and returns a CmdBase.RET status. TRAINFETCHGeneralStatus also reads two "TrainPCIe" settings
 * before its switch. It uses them to pick the result group a value comes from, or to answer
 * "-------" when a field does not apply. The eight coefficient handlers share one FS/C-1/C0/C+1
 * layout and differ only in the settings group and keys they read.
 */
namespace TrainPCIe.SCPI
{
    using Framework;
    using Framework.Command;
    using Framework.Param;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using TrainPCIe.Model;

    internal partial class ScpiPackTrainPCIe : ScpiPackBase
    {
        /// <summary>
        /// Returns one link status or result value, chosen by the first argument. The argument
        /// count is checked before any lookup. The five equalization mnemonics (LEP0 to LEP3 and
        /// LEAL) accept an optional second argument, and every other mnemonic takes exactly one. A
        /// wrong count gives TOO_FEW with an empty reply, even when there are too many arguments.
        /// An unknown mnemonic gives WRONG_SUBCMD. On success the reply is either a value from
        /// Models or the "-------" placeholder.
        /// </summary>
        private static CmdBase.RET TRAINFETCHGeneralStatus(List<string> arg, out string reply)
        {
            // Scratch variable reused by every enum case. For those cases the reply is the display
            // text the parameter gives for its own current value, obtained by passing the value's
            // string back into GetItemText.
            ParamEnum enum2;
            // Checked first because arg[0] is read unconditionally on the next line, so an empty
            // list would otherwise throw instead of returning a status.
            if (arg.Count == 0)
            {
                reply = "";
                return CmdBase.RET.TOO_FEW;
            }
            // Every double quote is removed, so a quoted mnemonic such as "STAT" in quotes matches
            // the same case as bare STAT. Matching stays case sensitive, so lowercase mnemonics
            // fall to WRONG_SUBCMD.
            string sub = arg[0].Replace("\"", "");
            // Only these five mnemonics may carry a second argument that names the result
            // revision. This count rule must stay in step with the arg.Count handling inside their
            // cases below.
            if ((sub == "LEP0") || (sub == "LEP1") || (sub == "LEP2") || (sub == "LEP3") || (sub == "LEAL"))
            {
                if ((arg.Count != 1) && (arg.Count != 2))
                {
                    reply = "";
                    return CmdBase.RET.TOO_FEW;
                }
            }
            else if (arg.Count != 1)
            {
                // A two-argument query for any other mnemonic, such as TXSC with an extra
                // argument, is rejected here with TOO_FEW. There is no separate too-many status.
                reply = "";
                return CmdBase.RET.TOO_FEW;
            }
            // Both settings are read once, as the string form of their enum value, and compared as
            // text in the cases below. str decides between the Gen1_2 group, the Gen3_4 and
            // SkpGen3_4 groups, and the per-generation Gen3/Gen4/Gen5 groups. A value outside the
            // tested strings falls into whichever branch each case treats as its else.
            string str = Models.GetParamEnum("TrainPCIe", "OperationBitratePpg").ToString();
            // str2 must equal "1" for RLIN, RLAN, RREQ, IPG3 and IPG4 to return real data. Any
            // other value makes those cases answer "-------".
            string str2 = Models.GetParamEnum("TrainPCIe", "LinkLaneLinkLtssmUpstream").ToString();
            // The switch strips the quotes again rather than reusing sub. Both expressions must
            // strip the same way, or the count check above and the case chosen here could
            // disagree.
            switch (arg[0].Replace("\"", ""))
            {
                case "STAT":
                    // STAT and LSP read TrainPCIeResultLinkCommon unconditionally and do not
                    // depend on str or str2.
                    enum2 = Models.GetParamEnum("TrainPCIeResultLinkCommon", "CurrentLtssmStateRx");
                    reply = enum2.GetItemText(enum2.ToString());
                    break;

                case "LSP":
                    enum2 = Models.GetParamEnum("TrainPCIeResultLinkCommon", "LinkupSpeed");
                    reply = enum2.GetItemText(enum2.ToString());
                    break;

                case "TXSC":
                    // For str "0" or "1" the counter comes from the Gen1_2 group. Every other
                    // value, including ones outside "0" to "4", reads the SkpGen3_4 group rather
                    // than getting the placeholder. RXSC below follows the same rule.
                    if ((str == "0") || (str == "1"))
                    {
                        reply = Models.GetParamString("TrainPCIeResultLinkGen1_2", "TxSkpCntGen1_2").ToString();
                    }
                    else
                    {
                        reply = Models.GetParamString("TrainPCIeResultLinkSkpGen3_4", "TxSkpCntGen3_4").ToString();
                    }
                    break;

                case "RXSC":
                    if ((str == "0") || (str == "1"))
                    {
                        reply = Models.GetParamString("TrainPCIeResultLinkGen1_2", "RxSkpCntGen1_2").ToString();
                    }
                    else
                    {
                        reply = Models.GetParamString("TrainPCIeResultLinkSkpGen3_4", "RxSkpCntGen3_4").ToString();
                    }
                    break;

                case "SERR":
                    // Symbol error, CRD error and symbol lock are read only from the Gen1_2 group,
                    // so they report "-------" whenever str is not "0" or "1". For example, str
                    // "3" with arg ["SERR"] returns RET.OK and the reply "-------".
                    if ((str == "0") || (str == "1"))
                    {
                        reply = Models.GetParamString("TrainPCIeResultLinkGen1_2", "ErrCntSymbol").ToString();
                    }
                    else
                    {
                        // The placeholder still returns RET.OK, so a client has to test the reply
                        // text, not the status, to tell a missing field from a real value.
                        reply = "-------";
                    }
                    break;

                case "CRER":
                    if ((str == "0") || (str == "1"))
                    {
                        reply = Models.GetParamString("TrainPCIeResultLinkGen1_2", "ErrCntCRD").ToString();
                    }
                    else
                    {
                        reply = "-------";
                    }
                    break;

                case "SLOC":
                    if ((str == "0") || (str == "1"))
                    {
                        enum2 = Models.GetParamEnum("TrainPCIeResultLinkGen1_2", "SymbolLock");
                        reply = enum2.GetItemText(enum2.ToString());
                    }
                    else
                    {
                        reply = "-------";
                    }
                    break;

                case "TXDC":
                    // These SkpGen3_4 fields are returned only for str "2", "3" or "4". A str of
                    // "0", "1" or any other value gets "-------". RXDC, SHER, PERR and BLOC use
                    // the same gate.
                    if (((str == "2") || (str == "3")) || (str == "4"))
                    {
                        reply = Models.GetParamString("TrainPCIeResultLinkSkpGen3_4", "TxDcbalanceCnt").ToString();
                    }
                    else
                    {
                        reply = "-------";
                    }
                    break;

                case "RXDC":
                    if (((str == "2") || (str == "3")) || (str == "4"))
                    {
                        reply = Models.GetParamString("TrainPCIeResultLinkSkpGen3_4", "RxDcbalanceCnt").ToString();
                    }
                    else
                    {
                        reply = "-------";
                    }
                    break;

                case "SHER":
                    if (((str == "2") || (str == "3")) || (str == "4"))
                    {
                        reply = Models.GetParamString("TrainPCIeResultLinkSkpGen3_4", "ErrCntSyncHeader").ToString();
                    }
                    else
                    {
                        reply = "-------";
                    }
                    break;

                case "PERR":
                    if (((str == "2") || (str == "3")) || (str == "4"))
                    {
                        reply = Models.GetParamString("TrainPCIeResultLinkSkpGen3_4", "ErrCntParity").ToString();
                    }
                    else
                    {
                        reply = "-------";
                    }
                    break;

                case "BLOC":
                    if (((str == "2") || (str == "3")) || (str == "4"))
                    {
                        // Block lock is an enum, so the reply is its display text rather than a
                        // raw count.
                        enum2 = Models.GetParamEnum("TrainPCIeResultLinkSkpGen3_4", "BlockLock");
                        reply = enum2.GetItemText(enum2.ToString());
                    }
                    else
                    {
                        reply = "-------";
                    }
                    break;

                case "LEP0":
                    // With no second argument, str picks the group: "2" reads Gen3Root, "3" reads
                    // Gen4Root and "4" reads Gen5Root. Anything else gives "-------".
                    if (arg.Count == 1)
                    {
                        if (str == "2")
                        {
                            enum2 = Models.GetParamEnum("TrainPCIeResultLinkGen3Root", "LeqSuccessPh0Gen3Root");
                            reply = enum2.GetItemText(enum2.ToString());
                        }
                        else if (str == "3")
                        {
                            enum2 = Models.GetParamEnum("TrainPCIeResultLinkGen4Root", "LeqSuccessPh0Gen4Root");
                            reply = enum2.GetItemText(enum2.ToString());
                        }
                        else if (str == "4")
                        {
                            enum2 = Models.GetParamEnum("TrainPCIeResultLinkGen5Root", "LeqSuccessPh0Gen5Root");
                            reply = enum2.GetItemText(enum2.ToString());
                        }
                        else
                        {
                            reply = "-------";
                        }
                    }
                    else if (arg.Count != 2)
                    {
                        reply = "";
                        return CmdBase.RET.TOO_FEW;
                    }
                    else if (arg[1].Replace("\"", "") == "REV3")
                    {
                        // With an explicit revision the str setting is ignored. REV3, REV4 and
                        // REV5 select the Gen3Root, Gen4Root and Gen5Root groups. For example,
                        // ["LEP0", "REV5"] in quotes strips the quotes from both arguments and
                        // returns the display text of LeqSuccessPh0Gen5Root, whatever the current
                        // bitrate setting is.
                        enum2 = Models.GetParamEnum("TrainPCIeResultLinkGen3Root", "LeqSuccessPh0Gen3Root");
                        reply = enum2.GetItemText(enum2.ToString());
                    }
                    else if (arg[1].Replace("\"", "") == "REV4")
                    {
                        enum2 = Models.GetParamEnum("TrainPCIeResultLinkGen4Root", "LeqSuccessPh0Gen4Root");
                        reply = enum2.GetItemText(enum2.ToString());
                    }
                    else
                    {
                        // Any other revision text, including lowercase "rev3", returns
                        // WRONG_SUBCMD with an empty reply.
                        if (arg[1].Replace("\"", "") != "REV5")
                        {
                            reply = "";
                            return CmdBase.RET.WRONG_SUBCMD;
                        }
                        enum2 = Models.GetParamEnum("TrainPCIeResultLinkGen5Root", "LeqSuccessPh0Gen5Root");
                        reply = enum2.GetItemText(enum2.ToString());
                    }
                    break;

                case "LEP1":
                    // LEP1 follows the same pattern as LEP0 but reads the non-Root groups
                    // TrainPCIeResultLinkGen3, Gen4 and Gen5. Among the equalization mnemonics,
                    // only phase 0 reads the Root groups.
                    if (arg.Count == 1)
                    {
                        if (str == "2")
                        {
                            enum2 = Models.GetParamEnum("TrainPCIeResultLinkGen3", "LeqSuccessPh1Gen3");
                            reply = enum2.GetItemText(enum2.ToString());
                        }
                        else if (str == "3")
                        {
                            enum2 = Models.GetParamEnum("TrainPCIeResultLinkGen4", "LeqSuccessPh1Gen4");
                            reply = enum2.GetItemText(enum2.ToString());
                        }
                        else if (str == "4")
                        {
                            enum2 = Models.GetParamEnum("TrainPCIeResultLinkGen5", "LeqSuccessPh1Gen5");
                            reply = enum2.GetItemText(enum2.ToString());
                        }
                        else
                        {
                            reply = "-------";
                        }
                    }
                    else if (arg.Count != 2)
                    {
                        reply = "";
                        return CmdBase.RET.TOO_FEW;
                    }
                    else if (arg[1].Replace("\"", "") == "REV3")
                    {
                        enum2 = Models.GetParamEnum("TrainPCIeResultLinkGen3", "LeqSuccessPh1Gen3");
                        reply = enum2.GetItemText(enum2.ToString());
                    }
                    else if (arg[1].Replace("\"", "") == "REV4")
                    {
                        enum2 = Models.GetParamEnum("TrainPCIeResultLinkGen4", "LeqSuccessPh1Gen4");
                        reply = enum2.GetItemText(enum2.ToString());
                    }
                    else
                    {
                        if (arg[1].Replace("\"", "") != "REV5")
                        {
                            reply = "";
                            return CmdBase.RET.WRONG_SUBCMD;
                        }
                        enum2 = Models.GetParamEnum("TrainPCIeResultLinkGen5", "LeqSuccessPh1Gen5");
                        reply = enum2.GetItemText(enum2.ToString());
                    }
                    break;

                case "LEP2":
                    // Worked example: ["LEP2" in quotes, "REV4"] passes the count check with two
                    // arguments, strips the quotes, matches REV4, and returns the display text of
                    // LeqSuccessPh2Gen4 from TrainPCIeResultLinkGen4. With only ["LEP2"] and str
                    // "4", it reads LeqSuccessPh2Gen5 instead.
                    if (arg.Count == 1)
                    {
                        if (str == "2")
                        {
                            enum2 = Models.GetParamEnum("TrainPCIeResultLinkGen3", "LeqSuccessPh2Gen3");
                            reply = enum2.GetItemText(enum2.ToString());
                        }
                        else if (str == "3")
                        {
                            enum2 = Models.GetParamEnum("TrainPCIeResultLinkGen4", "LeqSuccessPh2Gen4");
                            reply = enum2.GetItemText(enum2.ToString());
                        }
                        else if (str == "4")
                        {
                            enum2 = Models.GetParamEnum("TrainPCIeResultLinkGen5", "LeqSuccessPh2Gen5");
                            reply = enum2.GetItemText(enum2.ToString());
                        }
                        else
                        {
                            reply = "-------";
                        }
                    }
                    else if (arg.Count != 2)
                    {
                        reply = "";
                        return CmdBase.RET.TOO_FEW;
                    }
                    else if (arg[1].Replace("\"", "") == "REV3")
                    {
                        enum2 = Models.GetParamEnum("TrainPCIeResultLinkGen3", "LeqSuccessPh2Gen3");
                        reply = enum2.GetItemText(enum2.ToString());
                    }
                    else if (arg[1].Replace("\"", "") == "REV4")
                    {
                        enum2 = Models.GetParamEnum("TrainPCIeResultLinkGen4", "LeqSuccessPh2Gen4");
                        reply = enum2.GetItemText(enum2.ToString());
                    }
                    else
                    {
                        if (arg[1].Replace("\"", "") != "REV5")
                        {
                            reply = "";
                            return CmdBase.RET.WRONG_SUBCMD;
                        }
                        enum2 = Models.GetParamEnum("TrainPCIeResultLinkGen5", "LeqSuccessPh2Gen5");
                        reply = enum2.GetItemText(enum2.ToString());
                    }
                    break;

                case "LEP3":
                    // Same shape as LEP1 and LEP2, reading the phase 3 keys.
                    if (arg.Count == 1)
                    {
                        if (str == "2")
                        {
                            enum2 = Models.GetParamEnum("TrainPCIeResultLinkGen3", "LeqSuccessPh3Gen3");
                            reply = enum2.GetItemText(enum2.ToString());
                        }
                        else if (str == "3")
                        {
                            enum2 = Models.GetParamEnum("TrainPCIeResultLinkGen4", "LeqSuccessPh3Gen4");
                            reply = enum2.GetItemText(enum2.ToString());
                        }
                        else if (str == "4")
                        {
                            enum2 = Models.GetParamEnum("TrainPCIeResultLinkGen5", "LeqSuccessPh3Gen5");
                            reply = enum2.GetItemText(enum2.ToString());
                        }
                        else
                        {
                            reply = "-------";
                        }
                    }
                    else if (arg.Count != 2)
                    {
                        reply = "";
                        return CmdBase.RET.TOO_FEW;
                    }
                    else if (arg[1].Replace("\"", "") == "REV3")
                    {
                        enum2 = Models.GetParamEnum("TrainPCIeResultLinkGen3", "LeqSuccessPh3Gen3");
                        reply = enum2.GetItemText(enum2.ToString());
                    }
                    else if (arg[1].Replace("\"", "") == "REV4")
                    {
                        enum2 = Models.GetParamEnum("TrainPCIeResultLinkGen4", "LeqSuccessPh3Gen4");
                        reply = enum2.GetItemText(enum2.ToString());
                    }
                    else
                    {
                        if (arg[1].Replace("\"", "") != "REV5")
                        {
                            reply = "";
                            return CmdBase.RET.WRONG_SUBCMD;
                        }
                        enum2 = Models.GetParamEnum("TrainPCIeResultLinkGen5", "LeqSuccessPh3Gen5");
                        reply = enum2.GetItemText(enum2.ToString());
                    }
                    break;

                case "LEAL":
                    // LEAL reads the LeqSuccessAll keys with the same str and revision selection
                    // as LEP1 to LEP3.
                    if (arg.Count == 1)
                    {
                        if (str == "2")
                        {
                            enum2 = Models.GetParamEnum("TrainPCIeResultLinkGen3", "LeqSuccessAllGen3");
                            reply = enum2.GetItemText(enum2.ToString());
                        }
                        else if (str == "3")
                        {
                            enum2 = Models.GetParamEnum("TrainPCIeResultLinkGen4", "LeqSuccessAllGen4");
                            reply = enum2.GetItemText(enum2.ToString());
                        }
                        else if (str == "4")
                        {
                            enum2 = Models.GetParamEnum("TrainPCIeResultLinkGen5", "LeqSuccessAllGen5");
                            reply = enum2.GetItemText(enum2.ToString());
                        }
                        else
                        {
                            reply = "-------";
                        }
                    }
                    else if (arg.Count != 2)
                    {
                        reply = "";
                        return CmdBase.RET.TOO_FEW;
                    }
                    else if (arg[1].Replace("\"", "") == "REV3")
                    {
                        enum2 = Models.GetParamEnum("TrainPCIeResultLinkGen3", "LeqSuccessAllGen3");
                        reply = enum2.GetItemText(enum2.ToString());
                    }
                    else if (arg[1].Replace("\"", "") == "REV4")
                    {
                        enum2 = Models.GetParamEnum("TrainPCIeResultLinkGen4", "LeqSuccessAllGen4");
                        reply = enum2.GetItemText(enum2.ToString());
                    }
                    else
                    {
                        if (arg[1].Replace("\"", "") != "REV5")
                        {
                            reply = "";
                            return CmdBase.RET.WRONG_SUBCMD;
                        }
                        enum2 = Models.GetParamEnum("TrainPCIeResultLinkGen5", "LeqSuccessAllGen5");
                        reply = enum2.GetItemText(enum2.ToString());
                    }
                    break;

                case "TXPR":
                    // One group, TrainPCIeResultLinkGen3_4, serves all three accepted str values.
                    // The value is returned as enum display text.
                    if (((str == "2") || (str == "3")) || (str == "4"))
                    {
                        enum2 = Models.GetParamEnum("TrainPCIeResultLinkGen3_4", "DUTReturnTxPresetLeqPh2_3");
                        reply = enum2.GetItemText(enum2.ToString());
                    }
                    else
                    {
                        reply = "-------";
                    }
                    break;

                case "RFSW":
                    // RFSW and RLFR are returned regardless of str and str2.
                    reply = Models.GetParamString("TrainPCIeResultLinkCommonRoot", "ReceiveFsRoot").ToString();
                    break;

                case "RLFR":
                    reply = Models.GetParamString("TrainPCIeResultLinkCommonRoot", "ReceiveLfRoot").ToString();
                    break;

                case "RLIN":
                    // The link number, lane number and equalization request fields are reported
                    // only when str2 is exactly "1".
                    if (str2 == "1")
                    {
                        reply = Models.GetParamString("TrainPCIeResultLinkCommonRoot", "ReceiveLinkNumberRoot").ToString();
                    }
                    else
                    {
                        reply = "-------";
                    }
                    break;

                case "RLAN":
                    if (str2 == "1")
                    {
                        reply = Models.GetParamString("TrainPCIeResultLinkCommonRoot", "ReceiveLaneNumberRoot").ToString();
                    }
                    else
                    {
                        reply = "-------";
                    }
                    break;

                case "RREQ":
                    if (str2 == "1")
                    {
                        enum2 = Models.GetParamEnum("TrainPCIeResultLinkCommonRoot", "ReceiveRequestEqualizationRoot");
                        reply = enum2.GetItemText(enum2.ToString());
                    }
                    else
                    {
                        reply = "-------";
                    }
                    break;

                case "IPG3":
                    // Both conditions must hold: str2 is "1", and str is "2" or "3". A str of "4"
                    // gives "-------" here, even though most other Gen3_4 fields accept it.
                    if ((str2 == "1") && ((str == "2") || (str == "3")))
                    {
                        // This call uses the parameterless GetItemText, unlike the other enum
                        // cases, which pass the value's own string.
                        reply = Models.GetParamEnum("TrainPCIeResultLinkGen3Root", "DUTReturnTxPresetGen3Root").GetItemText();
                    }
                    else
                    {
                        reply = "-------";
                    }
                    break;

                case "IPG4":
                    if ((str2 == "1") && ((str == "2") || (str == "3")))
                    {
                        // IPG4 uses the same str and str2 condition as IPG3 and reads the preset
                        // from the Gen4Root group.
                        reply = Models.GetParamEnum("TrainPCIeResultLinkGen4Root", "DUTReturnTxPresetGen4Root").GetItemText();
                    }
                    else
                    {
                        reply = "-------";
                    }
                    break;

                case "PREC":
                    // PREC, CURS and POST read the received coefficients from the CommonRoot
                    // group, but only for str "2", "3" or "4".
                    if (((str == "2") || (str == "3")) || (str == "4"))
                    {
                        reply = Models.GetParamString("TrainPCIeResultLinkCommonRoot", "ReceivePreCursor").ToString();
                    }
                    else
                    {
                        reply = "-------";
                    }
                    break;

                case "CURS":
                    if (((str == "2") || (str == "3")) || (str == "4"))
                    {
                        reply = Models.GetParamString("TrainPCIeResultLinkCommonRoot", "ReceiveCursor").ToString();
                    }
                    else
                    {
                        reply = "-------";
                    }
                    break;

                case "POST":
                    if (((str == "2") || (str == "3")) || (str == "4"))
                    {
                        reply = Models.GetParamString("TrainPCIeResultLinkCommonRoot", "ReceivePostCursor").ToString();
                    }
                    else
                    {
                        reply = "-------";
                    }
                    break;

                case "UPRE":
                    if (((str == "2") || (str == "3")) || (str == "4"))
                    {
                        // Here the raw enum value as text is translated, not its display text. "0"
                        // becomes "Cursor", "1" becomes "Preset", and any other value becomes
                        // "-------".
                        reply = Models.GetParamEnum("TrainPCIeResultLinkCommonRoot", "RxUsePreset").ToString();
                        if (reply == "0")
                        {
                            reply = "Cursor";
                        }
                        else if (reply == "1")
                        {
                            reply = "Preset";
                        }
                        else
                        {
                            reply = "-------";
                        }
                    }
                    else
                    {
                        reply = "-------";
                    }
                    break;

                case "RXEI":
                    if (((str == "2") || (str == "3")) || (str == "4"))
                    {
                        // The key is taken from
                        // TrainPCIeParameter.LinkSkpGen3_4.RxEIEOSCounter.Name instead of a
                        // literal, so the lookup follows whatever name that definition holds. TXEI
                        // below does the same with TxEIEOSCounter.
                        reply = Models.GetParamString("TrainPCIeResultLinkSkpGen3_4", TrainPCIeParameter.LinkSkpGen3_4.RxEIEOSCounter.Name).ToString();
                    }
                    else
                    {
                        reply = "-------";
                    }
                    break;

                case "TXEI":
                    if (((str == "2") || (str == "3")) || (str == "4"))
                    {
                        reply = Models.GetParamString("TrainPCIeResultLinkSkpGen3_4", TrainPCIeParameter.LinkSkpGen3_4.TxEIEOSCounter.Name).ToString();
                    }
                    else
                    {
                        reply = "-------";
                    }
                    break;

                default:
                    // Unknown mnemonics leave the reply empty. This is the only exit from the
                    // switch besides the count and revision failures.
                    reply = "";
                    return CmdBase.RET.WRONG_SUBCMD;
            }
            // Every case that breaks out of the switch ends here with OK, whether it produced a
            // real value or the placeholder.
            return CmdBase.RET.OK;
        }

        /// <summary>
        /// Returns one value from the TrainPCIeResultLinkSkpGen4 result group, chosen by the single
        /// quote-stripped argument. Every mnemonic reads that one group through GetParamString and
        /// returns it as text. No case depends on the bitrate or LTSSM settings.
        /// </summary>
        private static CmdBase.RET TRAINFETCHRsr(List<string> arg, out string reply)
        {
            // Exactly one argument is accepted. Zero arguments, or two or more, give TOO_FEW with
            // an empty reply.
            if (arg.Count != 1)
            {
                reply = "";
                return CmdBase.RET.TOO_FEW;
            }
            Models.GetParamEnum("TrainPCIe", "OperationBitratePpg").ToString();
            Models.GetParamEnum("TrainPCIe", "LinkLaneLinkLtssmUpstream").ToString();
            // Quotes are stripped as in TRAINFETCHGeneralStatus, unlike the coefficient handlers
            // below, which compare the argument as given.
            switch (arg[0].Replace("\"", ""))
            {
                case "TXC":
                    reply = Models.GetParamString("TrainPCIeResultLinkSkpGen4", "TxVjfbqelQdcJbdIma9").ToString();
                    break;

                case "RXC":
                    reply = Models.GetParamString("TrainPCIeResultLinkSkpGen4", "RxPrboktlUzjJduVcx9").ToString();
                    break;

                case "TXMT":
                    // The Tx and Rx mnemonics come in pairs, such as TXMT and RXMT, and read the
                    // matching Tx and Rx keys of the same group.
                    reply = Models.GetParamString("TrainPCIeResultLinkSkpGen4", "TxMarginType").ToString();
                    break;

                case "RXMT":
                    reply = Models.GetParamString("TrainPCIeResultLinkSkpGen4", "RxMarginType").ToString();
                    break;

                case "TXUM":
                    reply = Models.GetParamString("TrainPCIeResultLinkSkpGen4", "TxMarginUsageModel").ToString();
                    break;

                case "RXUM":
                    reply = Models.GetParamString("TrainPCIeResultLinkSkpGen4", "RxMarginUsageModel").ToString();
                    break;

                case "TXP":
                    reply = Models.GetParamString("TrainPCIeResultLinkSkpGen4", "TxMarginPayload").ToString();
                    break;

                case "RXP":
                    reply = Models.GetParamString("TrainPCIeResultLinkSkpGen4", "RxMarginPayload").ToString();
                    break;

                case "TXRN":
                    reply = Models.GetParamString("TrainPCIeResultLinkSkpGen4", "TxMarginReceiverNumber").ToString();
                    break;

                case "RXRN":
                    reply = Models.GetParamString("TrainPCIeResultLinkSkpGen4", "RxMarginReceiverNumber").ToString();
                    break;

                case "CRC":
                    // CRC and PAR have no Tx counterpart. Both read Rx-side counters.
                    reply = Models.GetParamString("TrainPCIeResultLinkSkpGen4", "RxMarginCrcCnt").ToString();
                    break;

                case "PAR":
                    reply = Models.GetParamString("TrainPCIeResultLinkSkpGen4", "RxMarginParityCnt").ToString();
                    break;

                default:
                    // An unrecognized mnemonic returns WRONG_SUBCMD with an empty reply. There is
                    // no placeholder answer in this handler.
                    reply = "";
                    return CmdBase.RET.WRONG_SUBCMD;
            }
            return CmdBase.RET.OK;
        }

        /// <summary>
        /// Returns one of four numeric settings from TrainPCIeSettingLinkGen3: FS, C-1, C0 or C+1,
        /// read from the HostTx keys. It accepts exactly one argument.
        /// </summary>
        private static CmdBase.RET TRAINFETCHRxEM(List<string> arg, out string reply)
        {
            // The reply is set before the count check so that every return path assigns the out
            // parameter. The early TOO_FEW and the WRONG_SUBCMD default both leave it empty.
            reply = "";
            if (arg.Count != 1)
            {
                return CmdBase.RET.TOO_FEW;
            }
            // arg[0] is compared as given: quotes are not stripped and matching is case sensitive.
            // So a quoted FS, or "fs", returns WRONG_SUBCMD, while FS returns the full swing
            // value.
            switch (arg[0])
            {
                case "FS":
                    // The reply is the ToString of whatever GetParamNum returns, so its format
                    // follows that type.
                    reply = Models.GetParamNum("TrainPCIeSettingLinkGen3", "HostTxFullswingGen3").ToString();
                    break;

                case "C-1":
                    reply = Models.GetParamNum("TrainPCIeSettingLinkGen3", "HostTxPrecursorGen3").ToString();
                    break;

                case "C0":
                    reply = Models.GetParamNum("TrainPCIeSettingLinkGen3", "HostTxCursorGen3").ToString();
                    break;

                case "C+1":
                    reply = Models.GetParamNum("TrainPCIeSettingLinkGen3", "HostTxPostcursorGen3").ToString();
                    break;

                default:
                    // Anything outside the four coefficient mnemonics leaves the reply empty.
                    return CmdBase.RET.WRONG_SUBCMD;
            }
            return CmdBase.RET.OK;
        }

        /// <summary>
        /// Same layout as TRAINFETCHRxEM, reading the DUTTx keys of TrainPCIeSettingLinkGen3
        /// instead of the HostTx keys.
        /// </summary>
        private static CmdBase.RET TRAINFETCHRxHC(List<string> arg, out string reply)
        {
            reply = "";
            if (arg.Count != 1)
            {
                return CmdBase.RET.TOO_FEW;
            }
            // Unquoted, case-sensitive match, as in the other coefficient handlers.
            switch (arg[0])
            {
                case "FS":
                    reply = Models.GetParamNum("TrainPCIeSettingLinkGen3", "DUTTxFullswingGen3").ToString();
                    break;

                case "C-1":
                    reply = Models.GetParamNum("TrainPCIeSettingLinkGen3", "DUTTxPrecursorGen3").ToString();
                    break;

                case "C0":
                    reply = Models.GetParamNum("TrainPCIeSettingLinkGen3", "DUTTxCursorGen3").ToString();
                    break;

                case "C+1":
                    reply = Models.GetParamNum("TrainPCIeSettingLinkGen3", "DUTTxPostcursorGen3").ToString();
                    break;

                default:
                    return CmdBase.RET.WRONG_SUBCMD;
            }
            return CmdBase.RET.OK;
        }

        /// <summary>
        /// Same layout, reading the HostTxEQP2 keys of TrainPCIeSettingLinkGen3.
        /// </summary>
        private static CmdBase.RET TRAINFETCHRxPR(List<string> arg, out string reply)
        {
            reply = "";
            if (arg.Count != 1)
            {
                return CmdBase.RET.TOO_FEW;
            }
            // For example, ["C+1"] returns HostTxEQP2PostcursorGen3 as text, while ["C1"] returns
            // WRONG_SUBCMD. The sign is part of the mnemonic.
            switch (arg[0])
            {
                case "FS":
                    reply = Models.GetParamNum("TrainPCIeSettingLinkGen3", "HostTxEQP2FullswingGen3").ToString();
                    break;

                case "C-1":
                    reply = Models.GetParamNum("TrainPCIeSettingLinkGen3", "HostTxEQP2PrecursorGen3").ToString();
                    break;

                case "C0":
                    reply = Models.GetParamNum("TrainPCIeSettingLinkGen3", "HostTxEQP2CursorGen3").ToString();
                    break;

                case "C+1":
                    reply = Models.GetParamNum("TrainPCIeSettingLinkGen3", "HostTxEQP2PostcursorGen3").ToString();
                    break;

                default:
                    return CmdBase.RET.WRONG_SUBCMD;
            }
            return CmdBase.RET.OK;
        }

        /// <summary>
        /// Same layout, reading the DUT-side keys of TrainPCIeSettingLinkGen3 listed in the cases
        /// below.
        /// </summary>
        private static CmdBase.RET TRAINFETCHRxRQ(List<string> arg, out string reply)
        {
            reply = "";
            if (arg.Count != 1)
            {
                return CmdBase.RET.TOO_FEW;
            }
            switch (arg[0])
            {
                case "FS":
                    reply = Models.GetParamNum("TrainPCIeSettingLinkGen3", "DUTTxEQP3FullswingGen3").ToString();
                    break;

                case "C-1":
                    reply = Models.GetParamNum("TrainPCIeSettingLinkGen3", "DUTTxEQP3PrecursorGen3").ToString();
                    break;

                case "C0":
                    reply = Models.GetParamNum("TrainPCIeSettingLinkGen3", "DUEReXKD7RawrofOhs5").ToString();
                    break;

                case "C+1":
                    reply = Models.GetParamNum("TrainPCIeSettingLinkGen3", "DUTTxEQP3PostcursorGen3").ToString();
                    break;

                default:
                    return CmdBase.RET.WRONG_SUBCMD;
            }
            return CmdBase.RET.OK;
        }

        /// <summary>
        /// Same layout as the Rx handlers, but reading TrainPCIeSettingLinkGen4. Each Rx-prefixed
        /// handler reads the Gen3 settings group, and each Tx-prefixed one reads the Gen4 group,
        /// with the same Host and DUT key split.
        /// </summary>
        private static CmdBase.RET TRAINFETCHTxEM(List<string> arg, out string reply)
        {
            reply = "";
            if (arg.Count != 1)
            {
                return CmdBase.RET.TOO_FEW;
            }
            // Unquoted, case-sensitive match. More than one argument has already returned TOO_FEW.
            switch (arg[0])
            {
                case "FS":
                    reply = Models.GetParamNum("TrainPCIeSettingLinkGen4", "HostTxFullswingGen4").ToString();
                    break;

                case "C-1":
                    reply = Models.GetParamNum("TrainPCIeSettingLinkGen4", "HostTxPrecursorGen4").ToString();
                    break;

                case "C0":
                    reply = Models.GetParamNum("TrainPCIeSettingLinkGen4", "HostTxCursorGen4").ToString();
                    break;

                case "C+1":
                    reply = Models.GetParamNum("TrainPCIeSettingLinkGen4", "HostTxPostcursorGen4").ToString();
                    break;

                default:
                    return CmdBase.RET.WRONG_SUBCMD;
            }
            return CmdBase.RET.OK;
        }

        /// <summary>
        /// Reads the DUTTx keys of TrainPCIeSettingLinkGen4, mirroring TRAINFETCHRxHC.
        /// </summary>
        private static CmdBase.RET TRAINFETCHTxHC(List<string> arg, out string reply)
        {
            reply = "";
            if (arg.Count != 1)
            {
                return CmdBase.RET.TOO_FEW;
            }
            switch (arg[0])
            {
                case "FS":
                    reply = Models.GetParamNum("TrainPCIeSettingLinkGen4", "DUTTxFullswingGen4").ToString();
                    break;

                case "C-1":
                    reply = Models.GetParamNum("TrainPCIeSettingLinkGen4", "DUTTxPrecursorGen4").ToString();
                    break;

                case "C0":
                    reply = Models.GetParamNum("TrainPCIeSettingLinkGen4", "DUTTxCursorGen4").ToString();
                    break;

                case "C+1":
                    reply = Models.GetParamNum("TrainPCIeSettingLinkGen4", "DUTTxPostcursorGen4").ToString();
                    break;

                default:
                    return CmdBase.RET.WRONG_SUBCMD;
            }
            return CmdBase.RET.OK;
        }

        /// <summary>
        /// Reads the HostTxEQP2 keys of TrainPCIeSettingLinkGen4, mirroring TRAINFETCHRxPR.
        /// </summary>
        private static CmdBase.RET TRAINFETCHTxPR(List<string> arg, out string reply)
        {
            reply = "";
            if (arg.Count != 1)
            {
                return CmdBase.RET.TOO_FEW;
            }
            switch (arg[0])
            {
                case "FS":
                    reply = Models.GetParamNum("TrainPCIeSettingLinkGen4", "HostTxEQP2FullswingGen4").ToString();
                    break;

                case "C-1":
                    reply = Models.GetParamNum("TrainPCIeSettingLinkGen4", "HostTxEQP2PrecursorGen4").ToString();
                    break;

                case "C0":
                    reply = Models.GetParamNum("TrainPCIeSettingLinkGen4", "HostTxEQP2CursorGen4").ToString();
                    break;

                case "C+1":
                    reply = Models.GetParamNum("TrainPCIeSettingLinkGen4", "HostTxEQP2PostcursorGen4").ToString();
                    break;

                default:
                    return CmdBase.RET.WRONG_SUBCMD;
            }
            return CmdBase.RET.OK;
        }

        /// <summary>
        /// Reads the DUT-side keys of TrainPCIeSettingLinkGen4 listed in the cases below, mirroring
        /// TRAINFETCHRxRQ.
        /// </summary>
        private static CmdBase.RET TRAINFETCHTxRQ(List<string> arg, out string reply)
        {
            reply = "";
            if (arg.Count != 1)
            {
                return CmdBase.RET.TOO_FEW;
            }
            switch (arg[0])
            {
                case "FS":
                    reply = Models.GetParamNum("TrainPCIeSettingLinkGen4", "DUTTxEQP3FullswingGen4").ToString();
                    break;

                case "C-1":
                    reply = Models.GetParamNum("TrainPCIeSettingLinkGen4", "DUTTxEQP3PrecursorGen4").ToString();
                    break;

                case "C0":
                    reply = Models.GetParamNum("TrainPCIeSettingLinkGen4", "DUCYxQTI2EeglrsUda8").ToString();
                    break;

                case "C+1":
                    reply = Models.GetParamNum("TrainPCIeSettingLinkGen4", "DUTTxEQP3PostcursorGen4").ToString();
                    break;

                default:
                    // As in the other coefficient handlers, an unmatched mnemonic returns
                    // WRONG_SUBCMD with the empty reply set at entry.
                    return CmdBase.RET.WRONG_SUBCMD;
            }
            return CmdBase.RET.OK;
        }
    }
}
