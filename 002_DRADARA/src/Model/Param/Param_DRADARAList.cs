/*
 * A list parameter of string rows with four columns, ID, Name, Value and Color, used for the BER
 * measure result lists. CreatePRIVILIXDefaultItems fills it with numbered rows whose ID is fixed
 * and whose other cells start as "@NA". ClearResultAll later resets those three cells, and
 * GetPRIVILIXItemIndex finds a row by its ID. For display, DisplayListMakeFunc turns a row range
 * into two columns, Name and Value, colours each row from its Color tag and replaces "@NA" cells
 * with fallback text.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using Framework;
using Framework.Param;


namespace DRADARA.Model.Param
{
    class Param_DRADARAList : Framework.Param.ParamList
    {
        /// <summary>
        /// Column indices in the order the constructor adds the elements; E_MAXCOUNT is the column
        /// count, not a column.
        /// </summary>
        public enum DUTParamType
        {
            E_ID = 0,
            E_NAME = 1,
            E_VALUE = 2,
            E_COLOR = 3,
            E_MAXCOUNT = 4, // 定義パラメータの数
        }

        /// <summary>
        /// Indices of the two display columns that DisplayListMakeFunc builds.
        /// </summary>
        public enum DUTDispParamType
        {
            E_NAME = 0,
            E_VALUE = 1,
            E_MAXCOUNT = 2, // list定義パラメータの数
        }

        public Param_DRADARAList(string key)
            : base(key)
        {
            // Columns are added in the order DUTParamType numbers them, each with "@NA" as its
            // default.
            base.AddElementString("ID", true, "@NA", 5);
            base.AddElementString("Name", true, "@NA", 12);
            base.AddElementString("Value", true, "@NA", 15);
            base.AddElementString("Color", true, "@NA", 10);
            base.SetMaxElmNum(8);
            // Hooks this class's display builder in place of the base one.
            m_CurrentDisplayListMaker = DisplayListMakeFunc;
        }

        public static Param_DRADARAList CreatePRIVILIXDefaultItems(String name, int num, String key)
        {
            Param_DRADARAList ret = new Param_DRADARAList(key);
            for (int i = 1; i <= num; i++)
            {
                ret.AddItem(new object[] { "@" + name + i.ToString(), "@NA", "@NA", "@NA" });
            }
            return ret;

        }

        /// <summary>
        /// Resets Name, Value and Color to their defaults. ID is kept, so rows can still be found
        /// with GetPRIVILIXItemIndex.
        /// </summary>
        public void ClearResultAll()
        {
            for (int i = 0; i < GetItemsSize(); i++)
            {
                //デフォルト値を入れ込んでクリア
                GetListItem(i);
                
                // Each cell is reset to its column default, "@NA" for all three, which
                // DisplayListMakeFunc shows as the ID and "-------" on white.
                SetItem((int)DUTParamType.E_NAME, i, m_ListElm[(int)DUTParamType.E_NAME].m_Default);
                SetItem((int)DUTParamType.E_VALUE, i, m_ListElm[(int)DUTParamType.E_VALUE].m_Default);
                SetItem((int)DUTParamType.E_COLOR, i, m_ListElm[(int)DUTParamType.E_COLOR].m_Default);
                
            }
            
        }
        public int GetPRIVILIXItemIndex(String id)
        {
            // Searches column 0, the ID column, for the exact id string including its "@" prefix.
            int index = GetListItems()[0].IndexOf(id);
            return index;
        }
                /// <summary>
                /// Builds the display rows from startIndex to endIndex inclusive, reading all cells
                /// while holding pl.m_Lock.
                /// </summary>
                public DisplayList DisplayListMakeFunc(ParamList plist, int startIndex, int endIndex)
        {
            Param_DRADARAList pl = ((Param_DRADARAList)plist);
            if (pl == null)
            {
                return null;
            }

            lock (pl.m_Lock)
            {
                DisplayList dl = new DisplayList();
                List<DisplayList.DisplayElement> dl1 = new List<DisplayList.DisplayElement>();    // 項目タイトル欄
                
            
                // Only Name and Value are display columns; ID appears only as the Name fallback
                // and Color only as the row colour.
                dl1.Add(new DisplayList.DisplayElement("Name")); // 項目1
                dl1.Add(new DisplayList.DisplayElement("Value")); // 項目2
                
                dl.m_Elm = dl1.ToArray();


                int mastercount = plist.GetItemsSize();

                List<DisplayList.DisplayRecord> drl = new List<DisplayList.DisplayRecord>();
                // The end index is inclusive and clipped to the row count: with 8 rows, a range of
                // 6 to 9 yields rows 6 and 7.
                for (int i = startIndex; i <= endIndex; i++)
                {
                    if (i >= mastercount)
                    {
                        break; 
                    }
                    
                    DisplayList.DisplayRecord dr1 = new DisplayList.DisplayRecord();
                    dr1.m_MasterIndex = i;
                    // Color tags map to fixed text and background colours; "@NA" and any unknown
                    // tag both give black text on white.
                    switch (pl.GetItem("Color", i))
                    {
                        case "@RED":
                            dr1.ForeColor = System.Drawing.Color.White;
                            dr1.BackColor = System.Drawing.Color.Red;
                            break;
                        case "@BLUE":
                            dr1.ForeColor = System.Drawing.Color.White;
                            dr1.BackColor = System.Drawing.Color.Blue;
                            break;
                        case "@GREEN":
                            dr1.ForeColor = System.Drawing.Color.Black;
                            dr1.BackColor = System.Drawing.Color.Lime;
                            break;
                        case "@YELLOW":
                            dr1.ForeColor = System.Drawing.Color.Black;
                            dr1.BackColor = System.Drawing.Color.Yellow;
                            break;
                        case "@MAGENTA":
                            dr1.ForeColor = System.Drawing.Color.Black;
                            dr1.BackColor = System.Drawing.Color.Magenta;
                            break;
                        case "@CYAN":
                            dr1.ForeColor = System.Drawing.Color.Black;
                            dr1.BackColor = System.Drawing.Color.Cyan;
                            break;
                        case "@NA":
                            dr1.ForeColor = System.Drawing.Color.Black;
                            dr1.BackColor = System.Drawing.Color.White;
                            break;
                        default:
                            dr1.ForeColor = System.Drawing.Color.Black;
                            dr1.BackColor = System.Drawing.Color.White;
                            break;
                    }
                

                    List<string> drItem = new List<string>(dl.m_Elm.Length);

                    String str = pl.GetItem("Name", i);
                    // An unnamed row shows its ID without the "@", so "@ER3" is shown as "ER3".
                    if (str == "@NA")
                    {
                        drItem.Add(pl.GetItem("ID", i).Replace("@", ""));
                    }
                    else
                    {
                        // For a named row, every double quote is removed before display.
                        drItem.Add(str.Replace("\"", ""));
                    }

                    String val = pl.GetItem("Value", i);
                    if (val == "@NA")
                    {
                        // An unset value is shown as a dashed line.
                        drItem.Add("-------");
                    }
                    else
                    {
                        drItem.Add(pl.GetItem("Value", i));
                    }
                    

                    dr1.m_Items = drItem.ToArray();
                    drl.Add(dr1);
                }
                dl.m_Records = drl.ToArray();
                return dl;
            }
        }
        /// <summary>
        /// Removing all rows is disabled, so the rows created by CreatePRIVILIXDefaultItems stay in
        /// place.
        /// </summary>
        public override void RemoveAllItems()
        {
            //　このクラスではこの機能は利用しません。
            return;
        }
    }
}
