/*
 * Builds the parameter set for the AdjustPAM equipment setup and attaches static handlers that
 * keep each parameter consistent with the "Measure" parameters and with its siblings in this
 * model. A handler receives the module name, parameter name and new title of a changed parameter.
 * It returns true when it acted on that change and false when the change was for another
 * parameter. Acting means enabling or disabling its own parameter and often forcing its value.
 * Four PPG input selectors form a chain that starts from SQASelectPPG, and each link takes the
 * next SQA index when the two connection keys can be paired. NumberOfG0375A decides how far along
 * that chain a value can stay non-zero. SetupUseableModule writes fixed settings into
 * ElleVan_EquipmentSetup and registers transactions, and GetAdditionalEquipmentsConf turns the
 * current choices into one summary string.
 */
using System;
using System.Windows.Forms;
using Framework;
using Framework.Param;
using ModuleElements = Framework.ModuleElements;
using AdjustPAM.Controller;
using ElleVan.Model;
using AdjustPAM.Model.Converter;
using System.IO.Ports;
using Framework.Transaction;
using ElleVan.Model.Transaction;
using AdjustPAM.Model.Transaction;

namespace AdjustPAM.Model
{
    /// 
    /// AdjustPAM測定ボード設定モデル
    /// 
    class ModelAdjustPAM_EquipmentSetup : ModelBase
    {
        /// 
        /// 使用可能モジュールの設定
        /// 
        private static ParamBase.SelfDependentParamChanged ParamLinearSelect_SelfDependentParamChanged = delegate( ParamBase param, string title ) 
        {
        };

        /// <summary>
        /// Reacts only to two "Measure" parameters. For SQAConnectState, title "1" locks
        /// LinearSelect and any other title unlocks it, and neither case changes its value.
        /// </summary>
        private static ParamBase.DependentParamChanged ParamLinearSelect_DependentParamChanged = delegate( ParamBase param, string moduleName, string paramName, string title ) 
        {
            if( moduleName == "Measure" && paramName == "SQAConnectState" )
            {
                if( title == "1" )
                {
                    param.SetEnable(false) ;
                    return true ;
                }
                param.SetEnable(true) ;
                return true ;
            }
            if( moduleName == "Measure" && paramName == "SQASelectPPG" )
            {
                ParamEnum paramSQASelectPPG = Models.GetParamEnum("Measure","SQASelectPPG") ;
                // Reads the stored SQASelectPPG value through Models rather than the title
                // argument, and int.Parse throws if that text is not numeric. The connection key
                // at that SQA index decides the outcome: a PAM4 module key forces LinearSelect to
                // "0" and locks it, and anything else, including a null key, leaves the value and
                // unlocks it.
                ModuleElements.ConnectKey connectKey = Models.ModuleManager.GetConnectKeyFromIndex( ParamBase.ModType.SQA, int.Parse(paramSQASelectPPG.ToString()) );
                ModuleElements.ConnectKeyPAM4Module connectKeyPAM4 = connectKey as ModuleElements.ConnectKeyPAM4Module;

                if( connectKeyPAM4 != null ) 
                {
                    param.SetText( "0" ) ;
                    param.SetEnable(false) ;
                }
                else
                {
                    param.SetEnable(true) ;
                }

                return true ;             
            }
            return false ;
            
        };

        /// 
        /// PPG入力1選択用変数
        /// 
        private static ParamBase.DependentParamChanged ParamPPGSelectInput3_DependentParamChanged = delegate( ParamBase param, string moduleName, string paramName, string title ) 
        {
            // PPGSelectInput3 follows SQASelectPPG directly, with no dependence on NumberOfG0375A.
            // The title is parsed with Int16.Parse, so text that is not numeric or is outside the
            // short range throws before any value is set.
            if( moduleName == "Measure" && paramName == "SQASelectPPG" )
            {
                ParamEnum paramEnum = (ParamEnum)param;
                int select = Int16.Parse( title ) ;

                // Index 0 means no SQA module is chosen, so there is no base to pair with and the
                // partner is cleared.
                if( select == 0 )
                {
                    param.SetText( "0" );
                }
                else if( select + 1 < paramEnum.GetItems().Count )
                {
                    // Reached only when select + 1 is still below this parameter's item count, so
                    // the partner index stays inside the list. The keys at select and select + 1
                    // are paired only if both are DataIF module keys on the same ConnectUnit and
                    // UnitNo, and the partner sits either in the next slot or two DataIF steps
                    // higher. Example: select 5, base SlotNo 3, partner SlotNo 4 gives text "6".
                    ModuleElements.ConnectKey baseConnectKey = Models.ModuleManager.GetConnectKeyFromIndex( ParamBase.ModType.SQA, select );
                    ModuleElements.ConnectKey teConnectKey = Models.ModuleManager.GetConnectKeyFromIndex( ParamBase.ModType.SQA, select + 1 );
                    ModuleElements.ConnectKeyDataIFModule baseConnectKeyDataIF = baseConnectKey as ModuleElements.ConnectKeyDataIFModule;
                    ModuleElements.ConnectKeyDataIFModule teConnectKeyDataIF = teConnectKey as ModuleElements.ConnectKeyDataIFModule;

                    // The checks run in a fixed order: key type, then ConnectUnit, then UnitNo,
                    // then slot adjacency, then the DataIF offset. The first branch that matches
                    // decides, so a same-unit pair in the next slot is accepted before the DataIF
                    // offset is looked at.
                    if( teConnectKeyDataIF == null || baseConnectKeyDataIF == null )
                    {
                        // DataIFモジュール以外
                        param.SetText( "0" );
                    }
                    else if ( teConnectKeyDataIF.ConnectUnit != baseConnectKeyDataIF.ConnectUnit )
                    {
                        // 不正なコネクタ
                        param.SetText( "0" );
                    }
                    else if ( teConnectKeyDataIF.UnitNo != baseConnectKeyDataIF.UnitNo )
                    {
                        // 不正なユニット
                        param.SetText( "0" );
                    }
                    else if ( teConnectKeyDataIF.SlotNo == baseConnectKeyDataIF.SlotNo + 1 )
                    {
                        // スロットの接続が可能
                        select ++;
                        // The stored value is the partner's SQA index, which is one past the base
                        // index, not a flag.
                        param.SetText( select.ToString() );
                    }
                    else if ( teConnectKeyDataIF.DataIF == baseConnectKeyDataIF.DataIF + 2 )
                    {
                        // スロットの接続が可能
                        select ++;
                        param.SetText( select.ToString() );
                    }
                    else
                    {
                        // コネクタ及びスロットが融通できない
                        param.SetText( "0" );
                    }
                }
                else
                {
                    //モジュールが未指定なら接続を認めない
                    param.SetText( "0" );
                }

                // Returns true even when the value was forced to "0", so an SQASelectPPG change
                // always counts as handled here.
                return true ;
            }
            return false ;
        };

        /// 
        /// PPG入力2選択用変数
        /// 
        private static ParamBase.DependentParamChanged ParamPPGSelectLinearInput34_DependentParamChanged = delegate( ParamBase param, string moduleName, string paramName, string title ) 
        {
            if( ( moduleName == "Measure"                 && paramName == "SQASelectPPG" ) ||
                ( moduleName == "AdjustPAM_EquipmentSetup" && paramName == "NumberOfG0375A" ) )
            {
                // The cast assumes this handler is attached only to a ParamEnum; the constructor
                // attaches it to PPGSelectLinearInput34.
                ParamEnum paramEnum = (ParamEnum)param;
                // Both inputs are read from Models first. The one that fired this notification is
                // then replaced by its incoming title, so the decision uses the new value of the
                // changed parameter.
                string numberOfG0375A = Models.GetParamEnum( "AdjustPAM_EquipmentSetup", "NumberOfG0375A").ToString();
                string paramsSQASelectPPG = Models.GetParamEnum("Measure","SQASelectPPG").ToString();
                if( paramName == "NumberOfG0375A" )
                {
                    numberOfG0375A = title ;
                }
                else
                {
                    paramsSQASelectPPG =  title ;
                }
                // With NumberOfG0375A at "0" this second link of the chain is cleared. Across the
                // handlers, a title of "0" leaves only Input3 able to hold a value, "1" adds
                // Input34, "2" adds Input56 and "3" adds Input78.
                if( numberOfG0375A == "0" )
                {
                    param.SetText( "0" );
                    return true ;
                }
                
                // The base here is SQASelectPPG, the same base Input3 uses, so when both handlers
                // accept a pair they write the same partner index.
                int select = Int16.Parse( paramsSQASelectPPG ) ;

                if( select == 0 )
                {
                    param.SetText( "0" );
                }
                else if( select + 1 < paramEnum.GetItems().Count )
                {
                    ModuleElements.ConnectKey baseConnectKey = Models.ModuleManager.GetConnectKeyFromIndex( ParamBase.ModType.SQA, select );
                    ModuleElements.ConnectKey teConnectKey = Models.ModuleManager.GetConnectKeyFromIndex( ParamBase.ModType.SQA, select + 1 );
                    ModuleElements.ConnectKeyDataIFModule baseConnectKeyDataIF = baseConnectKey as ModuleElements.ConnectKeyDataIFModule;
                    ModuleElements.ConnectKeyDataIFModule teConnectKeyDataIF = teConnectKey as ModuleElements.ConnectKeyDataIFModule;
                    // Unlike the Input3 handler, the pair is also rejected when the partner key is
                    // a PAM4 module key.
                    ModuleElements.ConnectKeyPAM4Module teConnectKeyPAM4 = teConnectKeyDataIF as ModuleElements.ConnectKeyPAM4Module;

                    if( teConnectKeyDataIF == null || baseConnectKeyDataIF == null || teConnectKeyPAM4 != null )
                    {
                        // DataIFモジュール以外
                        param.SetText( "0" );
                    }
                    else if ( teConnectKeyDataIF.ConnectUnit != baseConnectKeyDataIF.ConnectUnit )
                    {
                        // 不正なコネクタ
                        param.SetText( "0" );
                    }
                    else if ( teConnectKeyDataIF.UnitNo != baseConnectKeyDataIF.UnitNo )
                    {
                        // 不正なユニット
                        param.SetText( "0" );
                    }
                    else if ( teConnectKeyDataIF.SlotNo == baseConnectKeyDataIF.SlotNo + 1 )
                    {
                        // スロットの接続が可能
                        select ++;
                        // Example: SQASelectPPG 5 with the keys at 5 and 6 on the same unit and in
                        // adjacent slots stores "6".
                        param.SetText( select.ToString() );
                    }
                    else if ( teConnectKeyDataIF.DataIF == baseConnectKeyDataIF.DataIF + 2 )
                    {
                        // スロットの接続が可能
                        select ++;
                        param.SetText( select.ToString() );
                    }
                    else
                    {
                        // コネクタ及びスロットが融通できない
                        param.SetText( "0" );
                    }
                }
                else
                {
                    //モジュールが未指定なら接続を認めない
                    param.SetText( "0" );
                }

                // Returns true whether a partner was found or the value was cleared.
                return true ;
            }
            return false ;
        };

        /// 
        /// PPG入力3選択用変数
        /// 
        private static ParamBase.DependentParamChanged ParamPPGSelectLinearInput56_DependentParamChanged = delegate( ParamBase param, string moduleName, string paramName, string title ) 
        {
            // Input56 is chained to Input34 instead of SQASelectPPG, so it recomputes whenever
            // Input34 or NumberOfG0375A changes.
            if( ( moduleName == "AdjustPAM_EquipmentSetup" && paramName == "PPGSelectLinearInput34" ) ||
                ( moduleName == "AdjustPAM_EquipmentSetup" && paramName == "NumberOfG0375A" ) )
            {
                ParamEnum paramEnum = (ParamEnum)param;
                string numberOfG0375A = Models.GetParamEnum( "AdjustPAM_EquipmentSetup", "NumberOfG0375A").ToString();
                string paramsSQASelectPPG = Models.GetParamEnum("AdjustPAM_EquipmentSetup","PPGSelectLinearInput34").ToString();
                if( paramName == "NumberOfG0375A" )
                {
                    numberOfG0375A = title ;
                }
                else
                {
                    paramsSQASelectPPG =  title ;
                }
                // NumberOfG0375A titles "0" and "1" both clear this link before Input34's value is
                // looked at.
                if( numberOfG0375A == "0" || numberOfG0375A == "1" )
                {
                    param.SetText( "0" );
                    return true ;
                }

                // Input34's value is the base here, so when Input34 was cleared to "0" this link
                // is cleared too, and a break anywhere earlier in the chain carries forward.
                // Example: Input34 at 6, with the keys at 6 and 7 paired, stores "7".
                int select = Int16.Parse( paramsSQASelectPPG ) ;

                if( select == 0 )
                {
                    param.SetText( "0" );
                }
                else if( select + 1 < paramEnum.GetItems().Count )
                {
                    ModuleElements.ConnectKey baseConnectKey = Models.ModuleManager.GetConnectKeyFromIndex( ParamBase.ModType.SQA, select );
                    ModuleElements.ConnectKey teConnectKey = Models.ModuleManager.GetConnectKeyFromIndex( ParamBase.ModType.SQA, select + 1 );
                    ModuleElements.ConnectKeyDataIFModule baseConnectKeyDataIF = baseConnectKey as ModuleElements.ConnectKeyDataIFModule;
                    ModuleElements.ConnectKeyDataIFModule teConnectKeyDataIF = teConnectKey as ModuleElements.ConnectKeyDataIFModule;
                    // The same PAM4 exclusion as Input34 applies to this link's partner key.
                    ModuleElements.ConnectKeyPAM4Module teConnectKeyPAM4 = teConnectKeyDataIF as ModuleElements.ConnectKeyPAM4Module;

                    if( teConnectKeyDataIF == null || baseConnectKeyDataIF == null || teConnectKeyPAM4 != null )
                    {
                        // DataIFモジュール以外
                        param.SetText( "0" );
                    }
                    else if ( teConnectKeyDataIF.ConnectUnit != baseConnectKeyDataIF.ConnectUnit )
                    {
                        // 不正なコネクタ
                        param.SetText( "0" );
                    }
                    else if ( teConnectKeyDataIF.UnitNo != baseConnectKeyDataIF.UnitNo )
                    {
                        // 不正なユニット
                        param.SetText( "0" );
                    }
                    else if ( teConnectKeyDataIF.SlotNo == baseConnectKeyDataIF.SlotNo + 1 )
                    {
                        // スロットの接続が可能
                        select ++;
                        param.SetText( select.ToString() );
                    }
                    else if ( teConnectKeyDataIF.DataIF == baseConnectKeyDataIF.DataIF + 2 )
                    {
                        // スロットの接続が可能
                        select ++;
                        param.SetText( select.ToString() );
                    }
                    else
                    {
                        // コネクタ及びスロットが融通できない
                        param.SetText( "0" );
                    }
                }
                else
                {
                    //モジュールが未指定なら接続を認めない
                    param.SetText( "0" );
                }

                // Returns true on every path inside the matched branch.
                return true ;
            }
            return false ;
        };

        /// 
        /// PPG入力4選択用変数
        /// 
        private static ParamBase.DependentParamChanged ParamPPGSelectLinearInput78_DependentParamChanged = delegate( ParamBase param, string moduleName, string paramName, string title ) 
        {
            // The last link, chained to Input56, recomputes when Input56 or NumberOfG0375A
            // changes.
            if( ( moduleName == "AdjustPAM_EquipmentSetup" && paramName == "PPGSelectLinearInput56" ) ||
                ( moduleName == "AdjustPAM_EquipmentSetup" && paramName == "NumberOfG0375A" ) )
            {
                ParamEnum paramEnum = (ParamEnum)param;
                string numberOfG0375A = Models.GetParamEnum( "AdjustPAM_EquipmentSetup", "NumberOfG0375A").ToString();
                string paramsSQASelectPPG = Models.GetParamEnum("AdjustPAM_EquipmentSetup","PPGSelectLinearInput56").ToString();
                if( paramName == "NumberOfG0375A" )
                {
                    numberOfG0375A = title ;
                }
                else
                {
                    paramsSQASelectPPG =  title ;
                }
                // Titles "0", "1" and "2" clear this link, so only a fourth or later count item
                // lets it hold a value.
                if( numberOfG0375A == "0" || numberOfG0375A == "1" || numberOfG0375A == "2" )
                {
                    param.SetText( "0" );
                    return true ;
                }

                // Example: Input56 at 7, with the keys at 7 and 8 paired through the DataIF offset
                // (base DataIF 0, partner DataIF 2), stores "8".
                int select = Int16.Parse( paramsSQASelectPPG ) ;

                if( select == 0 )
                {
                    param.SetText( "0" );
                }
                else if( select + 1 < paramEnum.GetItems().Count )
                {
                    ModuleElements.ConnectKey baseConnectKey = Models.ModuleManager.GetConnectKeyFromIndex( ParamBase.ModType.SQA, select );
                    ModuleElements.ConnectKey teConnectKey = Models.ModuleManager.GetConnectKeyFromIndex( ParamBase.ModType.SQA, select + 1 );
                    ModuleElements.ConnectKeyDataIFModule baseConnectKeyDataIF = baseConnectKey as ModuleElements.ConnectKeyDataIFModule;
                    ModuleElements.ConnectKeyDataIFModule teConnectKeyDataIF = teConnectKey as ModuleElements.ConnectKeyDataIFModule;
                    ModuleElements.ConnectKeyPAM4Module teConnectKeyPAM4 = teConnectKeyDataIF as ModuleElements.ConnectKeyPAM4Module;

                    if( teConnectKeyDataIF == null || baseConnectKeyDataIF == null || teConnectKeyPAM4 != null )
                    {
                        // DataIFモジュール以外
                        param.SetText( "0" );
                    }
                    else if ( teConnectKeyDataIF.ConnectUnit != baseConnectKeyDataIF.ConnectUnit )
                    {
                        // 不正なコネクタ
                        param.SetText( "0" );
                    }
                    else if ( teConnectKeyDataIF.UnitNo != baseConnectKeyDataIF.UnitNo )
                    {
                        // 不正なユニット
                        param.SetText( "0" );
                    }
                    else if ( teConnectKeyDataIF.SlotNo == baseConnectKeyDataIF.SlotNo + 1 )
                    {
                        // スロットの接続が可能
                        select ++;
                        param.SetText( select.ToString() );
                    }
                    else if ( teConnectKeyDataIF.DataIF == baseConnectKeyDataIF.DataIF + 2 )
                    {
                        // スロットの接続が可能
                        select ++;
                        param.SetText( select.ToString() );
                    }
                    else
                    {
                        // コネクタ及びスロットが融通できない
                        param.SetText( "0" );
                    }
                }
                else
                {
                    //モジュールが未指定なら接続を認めない
                    param.SetText( "0" );
                }

                // Returns true so that a change of Input56 or NumberOfG0375A counts as handled
                // here.
                return true ;
            }
            return false ;
        };
         
        /// 
        /// NumberOfG0375A
        /// 
        private static ParamBase.SelfDependentParamChanged ParamNumberOfG0375A_SelfDependentParamChanged = delegate( ParamBase param, string title ) 
        {
            // Runs when NumberOfG0375A itself changes. It first asks the controller registered
            // under "AdjustPAM_EquipmentSetup" to redraw the connection diagram, and the cast
            // assumes that controller is a ContAdjustPAM_EquipmentSetup.
            AdjustPAM.Controller.ContAdjustPAM_EquipmentSetup contAdjustPAM_EquipmentSetup = (AdjustPAM.Controller.ContAdjustPAM_EquipmentSetup)Conts.GetCont( "AdjustPAM_EquipmentSetup" ) ;
            contAdjustPAM_EquipmentSetup.ChangeConnectionDiagram();
            
            ParamEnum paramEnum = Models.GetParamEnum("Measure","SQASelectPPG") ;

            // Any title other than "0" locks Measure's SQASelectPPG and pins it to "1".
            if( title != "0" )
            {
                paramEnum.SetEnable(false) ;
                //DataIFが入力0,入力1の順で扱う仕様のため+1しない
                paramEnum.SetText( "1" ) ;
            }
            else
            {
                // Title "0" only unlocks SQASelectPPG and keeps whatever value it held.
                paramEnum.SetEnable(true) ;
            }
        
        };

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, each module and parameter pair is tested as a
        /// unit. All three inputs are then read fresh from Models, whichever of them fired.
        /// </summary>
        private static ParamBase.DependentParamChanged ParamNumberOfG0375A_DependentParamChanged = delegate( ParamBase param, string moduleName, string paramName, string title ) 
        {
            if( moduleName == "AdjustPAM_EquipmentSetup" && paramName == "LinearSelect" ||
                moduleName == "Measure" && paramName == "SQAConnectState" ||
                moduleName == "Measure" && paramName == "SQASelectPPG" 
                )
            {
                string paramLinearSelectTitle = Models.GetParamEnum("AdjustPAM_EquipmentSetup","LinearSelect").ToString();
                string paramSQAConnectStateTitle = Models.GetParamEnum("Measure","SQAConnectState").ToString();
                ParamEnum paramSQASelectPPG = Models.GetParamEnum("Measure","SQASelectPPG") ;                
                // int.Parse on the stored SQASelectPPG text throws if the value is not numeric.
                ModuleElements.ConnectKey connectKey = Models.ModuleManager.GetConnectKeyFromIndex( ParamBase.ModType.SQA, int.Parse(paramSQASelectPPG.ToString()) );
                ModuleElements.ConnectKeyPAM4Module connectKeyPAM4 = connectKey as ModuleElements.ConnectKeyPAM4Module;

                // Order matters here. A SQAConnectState other than "0" only disables the parameter
                // and keeps its value. A PAM4 key or LinearSelect at "1" also resets the value to
                // "0".
                if( paramSQAConnectStateTitle != "0" )
                {
                    //なし以外では使用不可
                    param.SetEnable(false) ;
                }
                else if( ( connectKeyPAM4 != null ) || ( paramLinearSelectTitle == "1" ) ) 
                {
                    //PPGがPAM4モジュールもしくはSingleならEnableFalse、Text0
                    param.SetText( "0" ) ;
                    // Disabled after the reset, so the forced "0" cannot be changed by hand.
                    param.SetEnable(false) ;
                }
                else
                {
                    // Re-enabled without touching the value that was last chosen.
                    param.SetEnable(true) ;
                }

                // Returns true for all three triggers.
                return true ;            
            }
            return false ;
        };

        /// 
        /// Use NoiseGenerator
        /// 
        private static ParamBase.DependentParamChanged ParamUseNoiseGenerator_DependentParamChanged = delegate( ParamBase param, string moduleName, string paramName, string title ) 
        {
            // 接続チェック
            if( moduleName == "Measure" && paramName == "SQASelectPPG" )
            {
                // The SQA index comes from the incoming title, and the module element looked up
                // from its key may be null.
                Framework.ModuleElements.ConnectKey connect = Models.ModuleManager.GetConnectKeyFromIndex( ParamBase.ModType.SQA, int.Parse( title ) ) ;
                Framework.ModuleElements.ModuleElement moduleElement = Models.ModuleManager.GetModuleElement( connect ) ;

                bool moduleSI = ( moduleElement != null && moduleElement.CheckSIModule() ) ;
                // Any G0375A count other than "0" disables the choice even when the selected
                // module passes CheckSIModule.
                if( Models.GetParamEnum("AdjustPAM_EquipmentSetup","NumberOfG0375A").ToString() != "0" )
                {
                    moduleSI = false;
                }

                // 変更可能かどうか
                param.SetEnable( moduleSI ) ;

                // 値の差し替え センター正はないという前提
                if( moduleElement == null || !moduleElement.CheckSIModule() )
                {
                    // The value is reset only when there is no module or it fails CheckSIModule.
                    // When the choice is disabled only because of the G0375A count, the value is
                    // kept.
                    param.SetText( "0" ) ;
                }

                return true ;
            }
            // Single Endは使えない
            else if( moduleName == "AdjustPAM_EquipmentSetup" && paramName == "LinearSelect" )
            {
                // LinearSelect title "1" forces "don't use" and locks the choice, and any other
                // title unlocks it.
                if( title == "1" )
                {
                    param.SetText( "0" ) ;
                    param.SetEnable( false ) ;
                }
                else
                {
                    param.SetEnable( true );
                }
                return true ;
            }
            //PPGかLinearがONなら変更可能
            else if( moduleName == "Measure" && paramName == "SQAConnectState" )
            {
                // The module element here is looked up by PPG module type, not by the SQA index.
                // The choice is enabled only when SQAConnectState is not "1" and that element
                // passes CheckSIModule.
                var moduleElement = Models.ModuleManager.GetModuleElement( ParamBase.ModType.PPG ) ;
                param.SetEnable( title != "1" && moduleElement.CheckSIModule() ) ;
                return true ;
            }
            //G0375A が被っていたら無効
            else if( moduleName == "AdjustPAM_EquipmentSetup" && paramName  == "NumberOfG0375A" )
            {
                //ブロック図に出ていたらEnableTrue
                ParamEnum paramEnum = Models.GetParamEnum("Measure","SQASelectPPG") ;
                // Uses the stored SQASelectPPG value, because the title in this branch is the
                // G0375A count.
                Framework.ModuleElements.ConnectKey connectSQA = Models.ModuleManager.GetConnectKeyFromIndex( ParamBase.ModType.SQA, int.Parse( paramEnum.ToString() ) ) ;
                Framework.ModuleElements.ModuleElement moduleElement = Models.ModuleManager.GetModuleElement( connectSQA ) ;

                bool moduleSI = ( moduleElement != null && moduleElement.CheckSIModule() ) ;
                // Enabled only when the count title is "0" and the selected SQA module passes
                // CheckSIModule; otherwise the value is reset and locked.
                if( title == "0" &&  moduleSI == true )
                {
                    param.SetEnable(true) ;
                }
                else{
                    param.SetText( "0" ) ;
                    param.SetEnable(false) ;
                }
                return true ;
            }
            return false ;
            
        };

        /// 
        /// External Att
        /// 
        private static ParamBase.DependentParamChanged ParamExternalAtt_DependentParamChanged = delegate( ParamBase param, string moduleName, string paramName, string title ) 
        {
            //接続情報とMeasureの値を取得
            string readParamSQAConnectState = Models.GetParam( "Measure", "SQAConnectState" ).ToString() ;
            // These values are read before the module and parameter names are checked, so every
            // notification parses SQASelectPPG, including ones this handler ignores.
            Framework.Param.ParamEnum readParamMeasureSelect = Models.GetParamEnum( "Measure", "SQASelectPPG" ) ;
            ModuleElements.ConnectKeyPAM4Module connectKeyPAM4 = Models.ModuleManager.GetConnectKeyFromIndex( Framework.Param.ParamBase.ModType.SQA, int.Parse( readParamMeasureSelect.ToString() ) ) as ModuleElements.ConnectKeyPAM4Module ;
            
            // Enabled only when SQAConnectState is "0" and the selected key is not a PAM4 module.
            // The value itself is never changed here.
            if( moduleName == "Measure" && paramName == "SQAConnectState" || 
                moduleName == "Measure" && paramName == "SQASelectPPG" )
            {
                //SQA有り、PAM4モジュールでない
                if( ( readParamSQAConnectState == "0" ) && ( connectKeyPAM4  == null ) ) 
                { 
                    param.SetEnable( true ) ;
                }
                else
                {
                    param.SetEnable( false ) ;
                }
                return true ;
            }
            return false ;
        };

        /// 
        /// Recommended External Att
        /// 
        private static ParamBase.DependentParamChanged ParamRecommendedExternalAtt_DependentParamChanged = delegate( ParamBase param, string moduleName, string paramName, string title ) 
        {
            //測定ボード
            if( moduleName == "Measure" && paramName == "SQASelectPPG" || 
                moduleName == "AdjustPAM_EquipmentSetup" && paramName == "LinearSelect" || 
                moduleName == "AdjustPAM_EquipmentSetup" && paramName == "UseNoiseGenerator" )
            {
                //接続情報を取得
                Framework.Param.ParamEnum readParamMeasureSelect = Models.GetParamEnum( "Measure", "SQASelectPPG" );
                // The recommendation text is rebuilt from stored values on every trigger.
                // UseNoiseGenerator starts a rebuild, but its value is not read.
                Framework.ModuleElements.ConnectKey connect = Models.ModuleManager.GetConnectKeyFromIndex( Framework.Param.ParamBase.ModType.SQA, int.Parse( readParamMeasureSelect.ToString() ) ) ;
                ModuleElements.ConnectKeyPAM4Module connectKeyPAM4 = connect as ModuleElements.ConnectKeyPAM4Module ;
                ModuleElements.ModuleElement moduleElement = Models.ModuleManager.GetModuleElement( connect ) ;

                // A module element must exist and its key must not be a PAM4 module. Then
                // LinearSelect "0" gives "6dB recommended" and any other value gives "0dB
                // recommended".
                if( moduleElement != null && ( connectKeyPAM4 == null ) )
                {
                    if( Models.GetParamEnum( "AdjustPAM_EquipmentSetup", "LinearSelect").ToString() == "0"  ) 
                    {
                        param.SetText( "6dB recommended" );
                    }
                    else
                    {
                        param.SetText( "0dB recommended" );
                    } 
                }
                else
                {
                    // An empty text means no recommendation applies to the current selection.
                    param.SetText( "" );
                }

                return true ;
            }
            //他設定
            return false ;
        };     

        /// 
        /// 出力ゲイン
        /// 
        private static ParamBase.DependentParamChanged ParamOutputGain_DependentParamChanged = delegate( ParamBase param, string moduleName, string paramName, string title ) 
        {
            // 測定ボード未使用の場合、使用不可にする
            if( moduleName == "Measure" && paramName == "SQAConnectState" )
            {
                // Enabled for any SQAConnectState title other than "1". The gain value is left as
                // it is.
                param.SetEnable( title != "1" ) ;
                return true ;
            }

            return false ;
        } ;
        
        /// 
        /// G0376Aの存在するシリアルポートにSelect追加する
        /// 
        private static ParamBase.DependentParamChanged ParamG0376ASelect_DependentParamChanged = delegate( ParamBase param, string moduleName, string paramName, string title ) 
        {
            if( moduleName == "Measure" && paramName == "SQAConnectState" )
            {
                // More than one item means at least one detected port exists besides the trailing
                // "None" entry, so the selector is enabled only when there is a real port to pick.
                bool curState =  ((param as ParamEnum).GetItems().Count > 1 ) ;
                param.SetEnable( title != "1" && curState ) ;
                return true ;
            }

            return false ;
        } ;
        /// 
        /// コンストラクタ
        /// 
        /// キー
        public ModelAdjustPAM_EquipmentSetup( string key )
            : base( false, SyncType.BOTH, key )
        {
            //===================================================================
            // パラメータの設定
            //===================================================================

            //使用可能モジュールの設定
            ParamEnum paramLinearSelect = new ParamEnum( "LinearSelect", 0 );
            // The LinearSelect handlers in this class compare titles "0" and "1", so they depend
            // on the order of these two items.
            paramLinearSelect.AddItem( "G0375A" );
            paramLinearSelect.AddItem( "G0375A + Combiner" );
            paramLinearSelect.SetSelfDependentParamChanged( ParamLinearSelect_SelfDependentParamChanged );
            paramLinearSelect.SetDependentParamChanged( ParamLinearSelect_DependentParamChanged );
            Add( paramLinearSelect );

            //PPG入力1選択用
            ParamEnum paramPPGSelectInput3 = new ParamEnum( "PPGSelectInput3", 0 );
            // The four PPG selectors start disabled and get no items here. Their values are set
            // only by their handlers, and each item count bounds the partner index check.
            paramPPGSelectInput3.SetEnable( false );
            paramPPGSelectInput3.SetDependentParamChanged( ParamPPGSelectInput3_DependentParamChanged );
            Add( paramPPGSelectInput3 );

            //PPG入力2選択用
            ParamEnum paramPPGSelectLinearInput34 = new ParamEnum( "PPGSelectLinearInput34", 0 );
            paramPPGSelectLinearInput34.SetEnable( false );
            paramPPGSelectLinearInput34.SetDependentParamChanged( ParamPPGSelectLinearInput34_DependentParamChanged );
            Add( paramPPGSelectLinearInput34 );

            //PPG入力3選択用
            ParamEnum paramPPGSelectLinearInput56 = new ParamEnum( "PPGSelectLinearInput56", 0 );
            paramPPGSelectLinearInput56.SetEnable( false );
            paramPPGSelectLinearInput56.SetDependentParamChanged( ParamPPGSelectLinearInput56_DependentParamChanged );
            Add( paramPPGSelectLinearInput56 );

            //PPG入力4選択用
            ParamEnum paramPPGSelectLinearInput78 = new ParamEnum( "PPGSelectLinearInput78", 0 );
            paramPPGSelectLinearInput78.SetEnable( false );
            paramPPGSelectLinearInput78.SetDependentParamChanged( ParamPPGSelectLinearInput78_DependentParamChanged );
            Add( paramPPGSelectLinearInput78 );
             
            //G0375A個数
            ParamEnum paramNumberOfG0375A = new ParamEnum( "NumberOfG0375A", 0 );
            // The G0375A handlers test titles "0" to "2", so each higher title keeps one more link
            // of the PPG chain active.
            paramNumberOfG0375A.AddItem( "1" );
            paramNumberOfG0375A.AddItem( "2" );
            paramNumberOfG0375A.AddItem( "3" );
            paramNumberOfG0375A.AddItem( "4" );
            // The self handler reacts to this parameter's own change, and the dependent handler
            // reacts to the parameters it names.
            paramNumberOfG0375A.SetSelfDependentParamChanged( ParamNumberOfG0375A_SelfDependentParamChanged );
            paramNumberOfG0375A.SetDependentParamChanged( ParamNumberOfG0375A_DependentParamChanged );
            Add( paramNumberOfG0375A );

            //使用ノイズジェネレータ
            ParamEnum paramUseNoiseGenerator = new ParamEnum( "UseNoiseGenerator", 0 ) ;
            paramUseNoiseGenerator.AddItem( "don't use" ) ;
            paramUseNoiseGenerator.AddItem( "use" ) ;
            paramUseNoiseGenerator.SetDependentParamChanged( ParamUseNoiseGenerator_DependentParamChanged ) ;
            Add( paramUseNoiseGenerator ) ;

           //ExternalAtt
            ParamEnum paramExternalAtt = new ParamEnum( "ExternalAtt", 1 ) ;
            paramExternalAtt.AddItem( "0dB" ) ;
            paramExternalAtt.AddItem( "6dB" ) ;
            paramExternalAtt.SetDependentParamChanged( ParamExternalAtt_DependentParamChanged ) ;
            Add( paramExternalAtt ) ;
            
            // Starts empty and is filled only by its dependent handler with a recommendation or an
            // empty text.
            ParamString paramRecommendedExternalAtt = new ParamString( "RecommendedExternalAtt", "" ) ;
            paramRecommendedExternalAtt.SetDependentParamChanged( ParamRecommendedExternalAtt_DependentParamChanged ) ;
            Add( paramRecommendedExternalAtt ) ;

           //出力ゲイン
            ParamNum paramOutputGain = new ParamNum( "OutputGain", 0.0, 0.0, -12.0, 1, 0.1 );
            paramOutputGain.SetDependentParamChanged( ParamOutputGain_DependentParamChanged );
            Add( paramOutputGain );

            //シリアルボードコントローラポート(PPG)
            ParamEnum paramG0376ASelect_PPG = new ParamEnum( "G0376ASelect", 0 ) ;
            // hoge records whether any port name passed G0376ACtrl.IsG0376APort; when none did,
            // the selector starts disabled.
            bool hoge = false ;
            foreach ( string p in System.IO.Ports.SerialPort.GetPortNames() )
            {
                if ( G0376ACtrl.IsG0376APort( p ) )
                {
                    paramG0376ASelect_PPG.AddItem( p );
                    hoge = true;
                }
            }
            if ( !hoge )
            {
                paramG0376ASelect_PPG.SetEnable( false );
            }

            // "None" is appended after the scan, so it is always the last item. The item count is
            // above one only when a port was found, which the selector's handler relies on.
            paramG0376ASelect_PPG.AddItem( "None" ) ;
            paramG0376ASelect_PPG.SetDependentParamChanged( ParamG0376ASelect_DependentParamChanged ) ;

            Add( paramG0376ASelect_PPG ) ;

            //全てのパラメータに対して、初期化処理を行わない設定にする
            for( int index=0; index<Size(); ++index )
            {
                // Runs after every Add above, so each parameter in this model is marked with
                // SetIgnoreInitialize(true).
                ParamBase paramBase = GetParam(index) ;
                paramBase.SetIgnoreInitialize(true) ;
            }
            
        }

        /// 
        /// 使用設定の設定
        /// 
        public void SetupUseableModule()
        {
            // Writes fixed texts into three ElleVan_EquipmentSetup parameters, and then hands new
            // AdjustPAM search and connect transactions to Model_ElleVan_EquipmentSetup.
            Models.GetParam("ElleVan_EquipmentSetup", "JitterModuleUseable").SetText(  "1" ) ;
            Models.GetParam("ElleVan_EquipmentSetup", "PPGModuleUseable").SetText(  "2" ) ;
            Models.GetParam("ElleVan_EquipmentSetup", "EDModuleUseable").SetText( "1" ) ;
            
            SearchTransaction searchTransaction               = new AdjustPAM_SearchTransaction( SearchTransaction.FileNameType.INSTANCE_NAME ) ;
            var connectTransaction                            = new AdjustPAM_ConnectTransaction() ;

            Model_ElleVan_EquipmentSetup.SetSearchConnectTransaction( searchTransaction, connectTransaction ) ;

            TransactionLogic logic = new TransactionLogic( this, "SaveSearchSettingFunction" ) ;
            // The delegate captures this same searchTransaction instance, so the registered
            // "SaveSearchSettingFunction" saves the settings of the object passed to
            // SetSearchConnectTransaction.
            logic.Logic = delegate()
            {
                searchTransaction.SaveSearchSetting();
            };
            this.AddTransaction( logic ) ;
        }

        /// 
        /// その他の機器に関する設定を表す文字列を返す
        /// 
        /// PTLに入力する文字列
        public override string GetAdditionalEquipmentsConf()
        {
            // Joins the LinearSelect item text, an optional noise generator part and the
            // ExternalAtt item text. The middle part is left out only when UseNoiseGenerator is
            // enabled and at "0", so a disabled choice still adds "Noise Generator, ". Example:
            // "G0375A" with noise enabled at "1" and "6dB" gives "G0375A, Noise Generator,
            // External Att 6dB".
            return String.Format( "{0}, {1}External Att {2}",
                GetParamEnum( "LinearSelect" ).GetItemText(),
                ( GetParamEnum( "UseNoiseGenerator" ).GetEnable() && GetParamEnum( "UseNoiseGenerator" ).ToString() == "0" ) ? "" : "Noise Generator, ",
                GetParamEnum( "ExternalAtt" ).GetItemText() ) ;
        }
    }
}
