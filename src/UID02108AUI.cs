/*
 * Drives one web form that edits a single record keyed by role code, logon id and UID code, with
 * five allow flags, through the UID02108ABB business object. OnInit runs first: it reads the
 * request state from objXStatus, opens a writeable context (Trans) and a read-only one (ReadMode),
 * checks session and access rights, and builds the form, lookup and list panels. Process runs the
 * base dispatch only when authorized, rolls back on any caught exception and always closes Trans.
 * The data handlers copy controls into an entity, call the business object and copy the result
 * back. Process_Aft filters and fills the list panels, and Render saves state for the next
 * request, then renders.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using Ixlelin.Framework;
using Dot.StreamObject;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;

namespace Ixlelin.UserPanel
{
    /// <summary>
    /// 账户资料库档案。
    /// </summary>
    public class UID02108AUI:BaseAction
    {
         /// <summary>
         /// Tag passed to every ZZTrace and ZZDebug write so that trace lines from this page can be
         /// told apart.
         /// </summary>
         private const string  ZFILE_NAME ="UID02108AUI";
                               
         /// <summary>
         /// Created only in OnInit's authorized branch, so it stays null when access is denied;
         /// Render's calls on it sit inside try blocks that swallow the resulting exception.
         /// </summary>
         private XForm oXForm;
         /// <summary>
         /// In OnInit it receives the live block, logon id, language, both contexts and the stage
         /// code before Initialize is called; OnRetrieve also sets its COLUMN_REFX and COLUMN_DATA
         /// and reads back DATA_STATUS and DATA_NUMBER.
         /// </summary>
         private UID02108ABB oBusinessLogic= new UID02108ABB();
         /// <summary>
         /// Consulted twice in OnInit: "ACCESS" decides whether the page is usable at all, and
         /// "SECURITY_CODE" decides whether the security and audit captions are placed on the form.
         /// </summary>
         private ZZDocsPermission _DocsPermission=new ZZDocsPermission();
         /// <summary>
         /// Carries the user-defined code, event, status and per-column search text into
         /// XRetrieves; it is one shared instance, so Data entries set by a LOOKUP stay on it for
         /// the rest of the request.
         /// </summary>
         private XEventArgs objXEventArgs=new XEventArgs();
         /// <summary>
         /// Request state loaded from the HttpContext in OnInit; Render writes ZZXNowState and
         /// ZZStageCode back into it and hands it to the window, so the next request's OnInit reads
         /// those values again.
         /// </summary>
         private XStatus    objXStatus=new XStatus();
         
         
         /// <summary>
         /// Edition code handed to the list panel as ZZMUKI_EDITION.
         /// </summary>
         private const string IXLELIN_EDITION="MIN";
         /// <summary>
         /// Panel store built by dbTab; under the key "UID02108A" it keeps the last lookup text and
         /// column, the stage, the list view status and the three key values, which an ACTIVETAB
         /// retrieve reads back.
         /// </summary>
         private WebPanels objWebPanels;
         private List<AComponent> _ZZCDFElect=new List<AComponent>();
         /// <summary>
         /// Search text for the quick lookup; OnRetrieve and Process_Aft both read it, and an
         /// ACTIVETAB retrieve restores it from objWebPanels.
         /// </summary>
         private WebLookup objWebLookup= new WebLookup();
         /// <summary>
         /// Chosen lookup column: either a table-qualified column name, a ';'-separated column
         /// list, the ZZLOOKUP_ANY_COLUMN marker, or empty.
         /// </summary>
         private WebOption objWebOption= new WebOption();
         
         /// <summary>
         /// Page window that collects panels, lookup, form, list panels, toolbar, messages and
         /// business exceptions, and renders them all in Render.
         /// </summary>
         private Window   oWindow= new Window();
         private WebBTNS  objWebBTNS= new WebBTNS();
         
         /// <summary>
         /// List panel named "Wxf", bound to query QID02108A in OnInit; Process_Aft adds its where
         /// clauses, and its view status is saved for ACTIVETAB.
         /// </summary>
         private WebCellsPanel oWebWxfPanel= new WebCellsPanel();
         /// <summary>
         /// Detail panel named "Dtl"; OnInit leaves its query code empty, so it is configured but
         /// not added to the window.
         /// </summary>
         private WebCellsPanel oWebWxfDetal= new WebCellsPanel();
         
         
         /// <summary>
         /// The security-code, audit and stage captions are filled on every load from the entity,
         /// but OnInit places them on the form only when the user has the SECURITY_CODE right.
         /// </summary>
         private WebCaption  objZNRIGHTM_USECURITY_CODE1=new WebCaption();
         private WebCaption  objZNRIGHTM_USECURITY_CODE2=new WebCaption();
         private WebCaption  objZNRIGHTM_USECURITY_CODE3=new WebCaption();
         private WebCaption  objZNRIGHTM_USECURITY_CODE4=new WebCaption();
         private WebCaption  objZNRIGHTM_USECURITY_CODE5=new WebCaption();
         private WebCaption  objZNRIGHTM_USECURITY_CODE6=new WebCaption();
         private WebCaption  objZNRIGHTM_UZADD_DATE=new WebCaption();
         private WebCaption  objZNRIGHTM_UZADD_USER=new WebCaption();
         private WebCaption  objZNRIGHTM_UZCHG_DATE=new WebCaption();
         private WebCaption  objZNRIGHTM_UZCHG_USER=new WebCaption();
         private WebCaption  objZNRIGHTM_USECURITY_RIGHT=new WebCaption();
         private WebCaption objZNRIGHTM_USTAGE_CODE=new WebCaption();
         /// <summary>
         /// Hidden box placed on the form with index 102002, so it sorts just after the role-code
         /// field at 102000.
         /// </summary>
         private WebHideBox objDATA_VFS_UXDIR_CODE=new WebHideBox();
         /// <summary>
         /// Caption whose text OnInit fixes to the page's own code.
         /// </summary>
         private WebCaption objZNRIGHTM_XUID_CODE=new WebCaption();
         

         
         
         
         
         /// <summary>
         /// Name of the running operation: RETRIEVE, ADDNEW, UPDATE or DELETE, set at the start of
         /// each data handler.
         /// </summary>
         private string _ATVT_CODE="";
         /// <summary>
         /// Starts as "NONE"; it is copied from the business object after a retrieve or
         /// user-defined action, set to "DATA" after a successful add or update, and passed to the
         /// toolbar in Render.
         /// </summary>
         private string _DATA_STATUS="NONE";  //NONE|DATA|EOD|BOD
         
         
         private XConvert _Convert =new XConvert();
         private bool _AjaxCallback =false;
         
    
         /// <summary>
         /// Caption loader used for every label and message; OnInit builds it, and Process rebuilds
         /// it when a license exception is caught.
         /// </summary>
         private ZZCaptions objULabel=new ZZCaptions();
         /// <summary>
         /// Applies per-field user definitions to each input control in Render, keyed by table name
         /// ("ZNRIGHTM" or "VARIABLE") and column.
         /// </summary>
         private ZZUSRDefine objZZUSRDefine=new ZZUSRDefine();
         /// <summary>
         /// The three key boxes each have a paired WebBrowser for picking values; the VARIABLE
         /// boxes show the matching names, and the five check boxes hold the flags as text.
         /// </summary>
         private WebTextBox objZNRIGHTM_ROLE_CODE= new WebTextBox();
         private WebBrowser objZNRIGHTM_ROLE_CODEBrw= new WebBrowser();
         private WebTextBox objVARIABLE_ROLE_NAME01= new WebTextBox();
         private WebTextBox objZNRIGHTM_LOGON_ID= new WebTextBox();
         private WebBrowser objZNRIGHTM_LOGON_IDBrw= new WebBrowser();
         private WebTextBox objVARIABLE_USER_NAME01= new WebTextBox();
         private WebTextBox objZNRIGHTM_UID_CODE= new WebTextBox();
         private WebBrowser objZNRIGHTM_UID_CODEBrw= new WebBrowser();
         private WebTextBox objVARIABLE_UID_NAME01= new WebTextBox();
         private WebCheckBox objZNRIGHTM_ALLOW_ACCESS= new WebCheckBox();
         private WebCheckBox objZNRIGHTM_ALLOW_ADDNEW= new WebCheckBox();
         private WebCheckBox objZNRIGHTM_ALLOW_UPDATE= new WebCheckBox();
         private WebCheckBox objZNRIGHTM_ALLOW_DELETE= new WebCheckBox();
         private WebCheckBox objZNRIGHTM_ALLOW_POSTE= new WebCheckBox();
         
      

        public UID02108AUI()
        {
        }
        
        
        

        public override void OnRetrieveParent(string  cDefined_Code)
        {
        
        
        }


        /// <summary>
        /// Forwards to _UserDef, which does not call the business object.
        /// </summary>
        public override void OnUserDef(string  cAction_Code,string cDefined_Code)
        {
            _UserDef(cAction_Code,cDefined_Code);
        }
        
        
        /// <summary>
        /// Copies the eleven input controls into the entity and returns the same instance, so
        /// callers can pass the result straight to the business object. Flags are parsed from the
        /// check boxes' Text through _Convert.ToBoolean. Security codes and audit fields are not
        /// copied, so what the business object receives for them is whatever the new entity already
        /// holds.
        /// </summary>
        private UID02108AEntity SetValueToEntity(UID02108AEntity _Entity)
        {
            _Entity.ROLE_CODE=_Convert.ToString(objZNRIGHTM_ROLE_CODE.Text);
            _Entity.ROLE_NAME01=_Convert.ToString(objVARIABLE_ROLE_NAME01.Text);
            _Entity.LOGON_ID=_Convert.ToString(objZNRIGHTM_LOGON_ID.Text);
            _Entity.USER_NAME01=_Convert.ToString(objVARIABLE_USER_NAME01.Text);
            _Entity.UID_CODE=_Convert.ToString(objZNRIGHTM_UID_CODE.Text);
            _Entity.UID_NAME01=_Convert.ToString(objVARIABLE_UID_NAME01.Text);
            _Entity.ALLOW_ACCESS=_Convert.ToBoolean(objZNRIGHTM_ALLOW_ACCESS.Text);
            _Entity.ALLOW_ADDNEW=_Convert.ToBoolean(objZNRIGHTM_ALLOW_ADDNEW.Text);
            _Entity.ALLOW_UPDATE=_Convert.ToBoolean(objZNRIGHTM_ALLOW_UPDATE.Text);
            _Entity.ALLOW_DELETE=_Convert.ToBoolean(objZNRIGHTM_ALLOW_DELETE.Text);
            _Entity.ALLOW_POSTE=_Convert.ToBoolean(objZNRIGHTM_ALLOW_POSTE.Text);
            
            return _Entity;
        }

        

        /// <summary>
        /// Reverse of SetValueToEntity: it loads the input controls, the security and audit
        /// captions, and the three key values in objWebPanels. Flags are turned back into text with
        /// _Convert.ToString.
        /// </summary>
        private void getValueFmEntity(UID02108AEntity _Entity)
        {
            
            // Storing the keys here lets a later ACTIVETAB retrieve reload the same record without
            // the form values.
            objWebPanels["UID02108A","XROLE_CODE"]=_Convert.ToString(_Entity.ROLE_CODE);
            objWebPanels["UID02108A","XLOGON_ID"]=_Convert.ToString(_Entity.LOGON_ID);
            objWebPanels["UID02108A","XUID_CODE"]=_Convert.ToString(_Entity.UID_CODE);
            
            objZNRIGHTM_ROLE_CODE.Text =_Convert.ToString(_Entity.ROLE_CODE);
            objVARIABLE_ROLE_NAME01.Text =_Convert.ToString(_Entity.ROLE_NAME01);
            objZNRIGHTM_LOGON_ID.Text =_Convert.ToString(_Entity.LOGON_ID);
            objVARIABLE_USER_NAME01.Text =_Convert.ToString(_Entity.USER_NAME01);
            objZNRIGHTM_UID_CODE.Text =_Convert.ToString(_Entity.UID_CODE);
            objVARIABLE_UID_NAME01.Text =_Convert.ToString(_Entity.UID_NAME01);
            objZNRIGHTM_ALLOW_ACCESS.Text =_Convert.ToString(_Entity.ALLOW_ACCESS);
            objZNRIGHTM_ALLOW_ADDNEW.Text =_Convert.ToString(_Entity.ALLOW_ADDNEW);
            objZNRIGHTM_ALLOW_UPDATE.Text =_Convert.ToString(_Entity.ALLOW_UPDATE);
            objZNRIGHTM_ALLOW_DELETE.Text =_Convert.ToString(_Entity.ALLOW_DELETE);
            objZNRIGHTM_ALLOW_POSTE.Text =_Convert.ToString(_Entity.ALLOW_POSTE);
            
            
            // Security and audit values are assigned directly rather than through _Convert, and
            // the right value goes through ToString.
            objZNRIGHTM_USECURITY_CODE1.Text =_Entity.USECURITY_CODE1;
            objZNRIGHTM_USECURITY_CODE2.Text =_Entity.USECURITY_CODE2;
            objZNRIGHTM_USECURITY_CODE3.Text =_Entity.USECURITY_CODE3;
            objZNRIGHTM_USECURITY_CODE4.Text =_Entity.USECURITY_CODE4;
            objZNRIGHTM_USECURITY_CODE5.Text =_Entity.USECURITY_CODE5;
            objZNRIGHTM_USECURITY_CODE6.Text =_Entity.USECURITY_CODE6;
            objZNRIGHTM_USECURITY_RIGHT.Text =_Entity.USECURITY_RIGHT.ToString();
            objZNRIGHTM_UZADD_DATE.Text =_Entity.UZADD_DATE;
            objZNRIGHTM_UZADD_USER.Text =_Entity.UZADD_USER;
            objZNRIGHTM_UZCHG_DATE.Text =_Entity.UZCHG_DATE;
            objZNRIGHTM_UZCHG_USER.Text =_Entity.UZCHG_USER;
        }

        
        /// <summary>
        /// Asks the business object to fill a fresh entity with defaults and shows only the eleven
        /// input fields. The keys in objWebPanels are not updated here, so an ACTIVETAB retrieve
        /// after this reloads the previously shown record.
        /// </summary>
        public override  void OnDefault()
        {
        
            UID02108AEntity _Entity = new UID02108AEntity();

            UID02108AEntity _eUID02108A= oBusinessLogic.Default(_Entity);
            
            objZNRIGHTM_ROLE_CODE.Text =_Convert.ToString(_eUID02108A.ROLE_CODE);
            objVARIABLE_ROLE_NAME01.Text =_Convert.ToString(_eUID02108A.ROLE_NAME01);
            objZNRIGHTM_LOGON_ID.Text =_Convert.ToString(_eUID02108A.LOGON_ID);
            objVARIABLE_USER_NAME01.Text =_Convert.ToString(_eUID02108A.USER_NAME01);
            objZNRIGHTM_UID_CODE.Text =_Convert.ToString(_eUID02108A.UID_CODE);
            objVARIABLE_UID_NAME01.Text =_Convert.ToString(_eUID02108A.UID_NAME01);
            objZNRIGHTM_ALLOW_ACCESS.Text =_Convert.ToString(_eUID02108A.ALLOW_ACCESS);
            objZNRIGHTM_ALLOW_ADDNEW.Text =_Convert.ToString(_eUID02108A.ALLOW_ADDNEW);
            objZNRIGHTM_ALLOW_UPDATE.Text =_Convert.ToString(_eUID02108A.ALLOW_UPDATE);
            objZNRIGHTM_ALLOW_DELETE.Text =_Convert.ToString(_eUID02108A.ALLOW_DELETE);
            objZNRIGHTM_ALLOW_POSTE.Text =_Convert.ToString(_eUID02108A.ALLOW_POSTE);
            
            
            
        


            // Every successful handler ends with this pair; Render then writes both values into
            // objXStatus for the next request.
            ZZXNowState=ZZEventStatus;
            ZZStageCode=ZZEventStage;
            
            
        }
        
        
        private void Empty()
        {
        
        
        }

        /// <summary>
        /// Chooses where the key values come from by cDefined_Code: LOOKUP builds search columns
        /// and leaves the keys empty, PICKUP decodes them from the event options, ACTIVETAB
        /// restores them from objWebPanels, and any other code, such as the "NEXT" sent by
        /// OnDelete, reads the key text boxes.
        /// </summary>
        public override void OnRetrieve(string  cDefined_Code)
        {
            ATVT_CODE="RETRIEVE";        
            objXEventArgs.UDEF_CODE=cDefined_Code;
            
            // The converter needs the live block and context before any value is converted; each
            // data handler repeats this.
            _Convert.ZZLiveBlock=ZZLiveBlock;
            _Convert.Trans=Trans;
            
            UID02108AEntity _Entity = new UID02108AEntity();

            string strRESULT_COLUMN;
            if(cDefined_Code=="LOOKUP") {
            

                
                // There are three cases. A single chosen column is searched alone, the
                // ZZLOOKUP_ANY_COLUMN marker searches the three key columns, and no choice
                // searches UID_CODE. Each choice is saved in objWebPanels for the next ACTIVETAB.
                if(objWebOption.Text!="") {
                    if(objWebOption.Text!="ZZLOOKUP_ANY_COLUMN") {
                        oBusinessLogic.COLUMN_REFX=objWebOption.Text;
                        objWebPanels["UID02108A","lookup"]=objWebLookup.Text;
                        objWebPanels["UID02108A","column"]=oBusinessLogic.COLUMN_REFX;
      
                    }else {
                        // Each append starts with ';', giving
                        // ";ZNRIGHTM.ROLE_CODE;ZNRIGHTM.LOGON_ID;ZNRIGHTM.UID_CODE"; the split
                        // below drops the empty first entry, leaving three columns.
                        strRESULT_COLUMN="";
                        strRESULT_COLUMN+=";ZNRIGHTM.ROLE_CODE";
                        strRESULT_COLUMN+=";ZNRIGHTM.LOGON_ID";
                        strRESULT_COLUMN+=";ZNRIGHTM.UID_CODE";

                        oBusinessLogic.COLUMN_DATA=objWebLookup.Text;
                        oBusinessLogic.COLUMN_REFX=strRESULT_COLUMN;


                        //save last condition
                        objWebPanels["UID02108A","lookup"]=objWebLookup.Text;
                        // The marker is stored instead of the column list, so restoring it selects
                        // the same option again.
                        objWebPanels["UID02108A","column"]="ZZLOOKUP_ANY_COLUMN";
                    }
                }else {
                    // With no option chosen the column name has no table prefix, unlike the option
                    // values.
                    oBusinessLogic.COLUMN_REFX="UID_CODE";
                    objWebPanels["UID02108A","lookup"]=objWebLookup.Text;
                    objWebPanels["UID02108A","column"]=oBusinessLogic.COLUMN_REFX;
                }

                // The business logic searches each column of COLUMN_REFX for the search text.
                foreach(string cColumn in oBusinessLogic.COLUMN_REFX.Split(new char[]{';'},StringSplitOptions.RemoveEmptyEntries)) {
                    // Every column gets the same text. For example, any-column search for "ADM"
                    // sets three Data entries to "ADM", while a single option such as
                    // "ZNRIGHTM.LOGON_ID" contains no ';' and yields one entry.
                    objXEventArgs.Data[cColumn]=objWebLookup.Text;
                }
          
            }else if(cDefined_Code=="PICKUP") {
              
              // ZZEventOpts holds name=value pairs separated by '|', with each value
              // Base64-encoded; the splitter decodes them so the three keys can be read by name.
              Spliter _Spliter = new Spliter(objXStatus["ZZEventOpts"]);
              _Spliter.Separator= '|';
              _Spliter.Separatorb='=';
              _Spliter.DecodeBase64= true;
              _Spliter.Split();
                 
                _Entity.ROLE_CODE=_Spliter["ROLE_CODE"];
                _Entity.LOGON_ID=_Spliter["LOGON_ID"]; 
                _Entity.UID_CODE=_Spliter["UID_CODE"];
                   
            }else if(cDefined_Code =="ACTIVETAB"){
            
               // Restores what the previous request saved: lookup and column from OnRetrieve,
               // stage and view status from Render, and the keys from getValueFmEntity.
               objWebLookup.Text= objWebPanels["UID02108A","lookup"];
               objWebOption.Text= objWebPanels["UID02108A","column"];
         
                ZZEventStage=objWebPanels["UID02108A","stage"];
            
                oWebWxfPanel.VIEW_STATUS=objWebPanels.getVContexts("UID02108A","view_status");
                
                
                _Entity.ROLE_CODE=objWebPanels["UID02108A","XROLE_CODE"];
                _Entity.LOGON_ID=objWebPanels["UID02108A","XLOGON_ID"];
                _Entity.UID_CODE=objWebPanels["UID02108A","XUID_CODE"];
             
            }else {
                // Default branch: the keys typed or shown on the form.
                _Entity.ROLE_CODE=objZNRIGHTM_ROLE_CODE.Text;
                _Entity.LOGON_ID=objZNRIGHTM_LOGON_ID.Text;
                _Entity.UID_CODE=objZNRIGHTM_UID_CODE.Text;
            }
       
            // The same XEventArgs instance goes in for every branch, with UDEF_CODE set to
            // cDefined_Code above.
            UID02108AEntity _eUID02108A=oBusinessLogic.XRetrieves(objXEventArgs,_Entity);
            
            // Copied before the exception check, so the toolbar reflects the business object's
            // status even when the retrieve reports exceptions.
            DATA_STATUS=oBusinessLogic.DATA_STATUS;
            
            // A retrieve that found nothing, or lacked the right, shows why and keeps the form.
            if(_eUID02108A.Exceptions.Count>0) {
                // Returning here skips loading the form and the state update, so ZZXNowState and
                // ZZStageCode keep the values read in OnInit.
                oWindow.Exceptions=_eUID02108A.Exceptions;
                return;
            }
            
            ZZTrace.Write(ZFILE_NAME,"cDefined_Code ="+ cDefined_Code);
            
            ZZTrace.Write(ZFILE_NAME,"DATA_NUMBER =" +oBusinessLogic.DATA_NUMBER);
            
              //for lookup
            if(cDefined_Code=="LOOKUP") {
                // A lookup loads the form only when exactly one row matched; with zero or several,
                // the form is left as it was, while Process_Aft applies the same text to the list
                // panel.
                if(oBusinessLogic.DATA_NUMBER==1) {
                    getValueFmEntity(_eUID02108A);
                }
                
            }else {
                // Every non-lookup retrieve loads the returned entity, which also refreshes the
                // stored keys.
                getValueFmEntity(_eUID02108A);
            }



            ZZXNowState=ZZEventStatus;
            ZZStageCode=ZZEventStage;
       
      
        }

        /// <summary>
        /// Sends the form values to AddNew. With no business exceptions it commits, shows the
        /// returned entity and marks DATA; otherwise it hands the exceptions to the window without
        /// committing. A thrown exception reaches Process, which rolls back.
        /// </summary>
        public override void OnAddNew()
        {
            ATVT_CODE="ADDNEW";        
            _Convert.ZZLiveBlock=ZZLiveBlock;
            _Convert.Trans=Trans;
            
            UID02108AEntity _Entity = new UID02108AEntity();


            UID02108AEntity _eUID02108A= oBusinessLogic.AddNew(SetValueToEntity(_Entity));
        
            if(_eUID02108A.Exceptions.Count==0) {
                // The commit happens only on this path; Process's finally then closes Trans either
                // way, so uncommitted work from the else path is not kept by this method.
                Trans.Commit();
                getValueFmEntity(_eUID02108A);


                ZZXNowState=ZZEventStatus;
                ZZStageCode=ZZEventStage;
      
                // The toolbar built in Render receives this status.
                DATA_STATUS="DATA";
            
            }else {
                oWindow.Exceptions=_eUID02108A.Exceptions;
            }
            
      
        }

        

        /// <summary>
        /// Same pattern as OnAddNew, with Update: commit and reload on success, exceptions to the
        /// window otherwise.
        /// </summary>
        public override void OnUpdate()
        {
        	ZZTrace.Write(ZFILE_NAME,"==============OnUpdate============b===============1-2");

            ATVT_CODE="UPDATE";     
            
                  
            _Convert.ZZLiveBlock=ZZLiveBlock;
            _Convert.Trans=Trans;
            
            UID02108AEntity _Entity = new UID02108AEntity();
            

            UID02108AEntity _eUID02108A= oBusinessLogic.Update(SetValueToEntity(_Entity));
        
            if(_eUID02108A.Exceptions.Count==0) {
                Trans.Commit();
                getValueFmEntity(_eUID02108A);

                ZZXNowState=ZZEventStatus;
                ZZStageCode=ZZEventStage;
      
                DATA_STATUS="DATA";
            
            }else {
                oWindow.Exceptions=_eUID02108A.Exceptions;
            }
        }

        

        /// <summary>
        /// Deletes the record from the form values and, after a successful commit, retrieves with
        /// the code "NEXT".
        /// </summary>
        public override void OnDelete()
        {
            ATVT_CODE="DELETE";
                  
            
            
            _Convert.ZZLiveBlock=ZZLiveBlock;
            _Convert.Trans=Trans;
            
            UID02108AEntity _Entity = new UID02108AEntity();
            

            UID02108AEntity _eUID02108A= oBusinessLogic.Delete(SetValueToEntity(_Entity));
        
            if(_eUID02108A.Exceptions.Count==0) {
                Trans.Commit();
                Empty();
                // "NEXT" takes OnRetrieve's default branch, so its keys come from the key boxes.
                // That retrieve also resets ATVT_CODE to RETRIEVE and DATA_STATUS to the business
                // object's value, and may stop early on exceptions.
                OnRetrieve("NEXT");
            
                ZZXNowState=ZZEventStatus;
                ZZStageCode=ZZEventStage;
      
            }else {
                oWindow.Exceptions=_eUID02108A.Exceptions;
            
            }
        }



       /// <summary>
       /// Fills the event arguments and round-trips the form through an entity without calling the
       /// business object. The round trip normalizes values through _Convert and stores the keys in
       /// objWebPanels. STATUS_CODE takes ZZXNowState before it is overwritten, so the arguments
       /// carry the previous state.
       /// </summary>
       private void _UserDef(string cAction_Code,string cDefined_Code)
       {
       
          objXEventArgs.UDEF_CODE=cDefined_Code;
          objXEventArgs.Events=cAction_Code;
          objXEventArgs.STATUS_CODE=ZZXNowState;
          objXEventArgs.Sender="UID02108A";
          
          UID02108AEntity _Entity = new UID02108AEntity();
         
          _Entity= SetValueToEntity(_Entity);
       
           getValueFmEntity(_Entity);

                ZZXNowState=ZZEventStatus;
                ZZStageCode=ZZEventStage;
            
            
           ZZDebug.Write(ZFILE_NAME,cAction_Code+","+cDefined_Code);
           
           // No business call happened here, so this is the status left from the business object's
           // last operation.
           DATA_STATUS=oBusinessLogic.DATA_STATUS;
       }

        
        /// <summary>
        /// Runs the base dispatch only when OnInit authorized the request. Every caught exception
        /// leads to a rollback, and the finally closes Trans on every path, including unauthorized
        /// requests.
        /// </summary>
        public override void Process()
        {
            try{
                if(base.Authorize==true) {
                    base.Process();
                }
                
            }catch(LogisticException Le) {
            	
            	ZZTrace.Write(ZFILE_NAME,"=========================================1");
                // This inner try keeps a failure while building the user message from skipping the
                // rollback below.
                try{
                    // License failures show a caption whose key is "lbl_" plus the Logistic code,
                    // for example "lbl_LicenseNotAllow".
                    if(Le.Logistic=="LicenseNotAllow" || Le.Logistic=="InvalidLicense" ) {
                    
                        objULabel=new ZZCaptions();
                        objULabel.LOGON_LANG=LOGON_LANG;
                        objULabel.ZZLiveBlock=objXStatus["ZZLiveBlock"];
                        objULabel.Trans=ReadMode;
            
                        oWindow.XMessage=objULabel.Caption(UID_CODE,"lbl_"+Le.Logistic);
                
                    
                    }else {
                    
                        // Other logistic failures show a message box looked up by page code,
                        // exception name, logistic code and reference, and the details are traced.
                        MessageInfo _MessageInfo= new MessageInfo();
                        _MessageInfo.DbName=DbName;
                        _MessageInfo.Trans=ReadMode;
                        _MessageInfo.ZZLiveBlock=ZZLiveBlock;
                            
                           
                        oWindow.MessageBox(_MessageInfo.XMessageInfo("UID02108A",Le.Name,Le.Logistic,Le.Refx)); 
                        ZZTrace.Write(ZFILE_NAME,"LogisticException,Message=["+Le.Message+","+Le.Name+",Logistic\\"+Le.Logistic+","+Le.Refx+"]"+"<HR>Source=["+Le.Source+"]"+
                                                  "<HR>StackTrace=["+Le.StackTrace+"]"+"<HR>TargetSite=["+Le.TargetSite+"]");
                    }
                }catch(Exception) {
                }
                ZZTrace.Write(ZFILE_NAME,"=========================================1-1");
                
                try {
                	ZZTrace.Write(ZFILE_NAME,"=========================================1-2");
                    // Discards work on Trans that no handler committed; a failing rollback is only
                    // traced.
                    Trans.RollBack();
                    ZZTrace.Write(ZFILE_NAME,"=========================================1-3");
                }catch(Exception ex2) {
                	ZZTrace.Write(ZFILE_NAME,"=========================================1-4");
                    ZZTrace.Write(ZFILE_NAME,"ObjectException,Message=["+ex2.Message+"]<HR>Source=["+ex2.Source+"]"+
                                              "<HR>StackTrace=["+ex2.StackTrace+"]"+"<HR>TargetSite=["+ex2.TargetSite+"]");
                }
                ZZTrace.Write(ZFILE_NAME,"=========================================1-5");
                
            }catch(ObjectException Oe) {
            // Object exceptions are traced and rolled back, but no message reaches the user.
            ZZTrace.Write(ZFILE_NAME,"=========================================2");
                ZZTrace.Write(ZFILE_NAME,"ObjectException,Message=["+Oe.Message+"]<HR>Source=["+Oe.Source+"]"+
                                          "<HR>StackTrace=["+Oe.StackTrace+"]"+"<HR>TargetSite=["+Oe.TargetSite+"]");
                                      
                try {
                    Trans.RollBack();
                }catch(Exception) {
                 
                }
            }catch(Exception e) {
            // Any other exception is handled the same way: traced, rolled back, no user message.
            ZZTrace.Write(ZFILE_NAME,"=========================================3");
                ZZTrace.Write(ZFILE_NAME,"Exception,Message=["+e.Message+"]<HR>Source=["+e.Source+"]"+
                                          "<HR>StackTrace=["+e.StackTrace+"]"+"<HR>TargetSite=["+e.TargetSite+"]");
                try {
                    Trans.RollBack();
                }catch(Exception) {
                 
                }
                
            }finally {
                 // Handlers commit before this point, so closing here ends the writeable context
                 // whatever happened.
                 Trans.Close();   
                 ZZDebug.Write(ZFILE_NAME,"Finally");
                 
                
            }//end try
            
        }//end Process

        /// <summary>
        /// Runs after processing: it adds lookup and link filters to the list panel, points both
        /// panels at the read-only context, fills them, then checks the live block in. Exceptions
        /// are traced and not rethrown, so a failing panel does not stop rendering.
        /// </summary>
        public override void Process_Aft()
        {
                        
            
            oWebWxfPanel.ZZEventArgs=ZZEventArgs;
            try{
                
                if(oWebWxfPanel.USQL_CODE!="") {
                    // A filter is added only when both a column choice and search text are
                    // present.
                    if(objWebOption.Text!="" && objWebLookup.Text!="")  {

                            string strRESULT_COLUMN;
                            strRESULT_COLUMN="";
                            strRESULT_COLUMN+=";ZNRIGHTM.ROLE_CODE";
                            strRESULT_COLUMN+=";ZNRIGHTM.LOGON_ID";
                            strRESULT_COLUMN+=";ZNRIGHTM.UID_CODE";
                            ZZTrace.Write(ZFILE_NAME,"lookup_xxxxxx" +objWebOption.Text);
                            // A ';' in the option means it is already a column list, so it is used
                            // as an any-column clause. The marker is replaced by the three key
                            // columns, and a single column gets a plain clause with an empty
                            // clause name.
                            if(objWebOption.Text.IndexOf(";")>=0) {
                               oWebWxfPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN",objWebOption.Text,objWebLookup.Text);
                            }else {
                               if(objWebOption.Text=="ZZLOOKUP_ANY_COLUMN") {
                                   oWebWxfPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN",strRESULT_COLUMN,objWebLookup.Text);
                               }else {
                                    oWebWxfPanel.AddXWhereClause("",objWebOption.Text,objWebLookup.Text);
                               }
                            }


                        
                        
                    }
                    
                     
                    
                    // A link parameter narrows the list to one UID_CODE, in addition to any lookup
                    // filter.
                    if((ZZGeneral.XRequest("lnk_ZNRIGHTM_UID_CODE")!=""))
                    {
                        oWebWxfPanel.AddSimpleWhereClause("ZNRIGHTM","UID_CODE",ZZGeneral.XRequest("lnk_ZNRIGHTM_UID_CODE"));
                    }
                    
                }
                
                if(oWebWxfDetal.USQL_CODE!="") {
                    
                }
                    
                // Both panels read through ReadMode, never the writeable context.
                oWebWxfPanel.Trans=ReadMode;
                oWebWxfPanel.DbName=DbName;
                oWebWxfDetal.Trans=ReadMode;
                oWebWxfDetal.DbName=DbName;
                
                

			    // Processing comes after all where clauses have been added, so the list reflects
			    // them.
			    oWebWxfPanel.Process();
                oWebWxfDetal.Process();
               
        
               
               // Shared singleton; CheckIn records this page's use of the live block and database.
               XLiveManagement _XLiveManagement=XLiveManagement.getInstance();
               _XLiveManagement.DbName=DbName;
        
               _XLiveManagement.CheckIn(ZZLiveBlock,DbName,UID_CODE);
               
               
            }catch(Exception e2) {
                ZZTrace.Write(ZFILE_NAME,"Exception,Message=["+e2.Message+"]<HR>Source=["+e2.Source+"]"+
                                          "<HR>StackTrace=["+e2.StackTrace+"]"+"<HR>TargetSite=["+e2.TargetSite+"]");
            }finally {
            }
        }
        
        
        /// <summary>
        /// Operation name set by the data handlers.
        /// </summary>
        public string ATVT_CODE
        {
            get
            {
                return _ATVT_CODE;
            }

            set
            {
                _ATVT_CODE = value;
            }
        }
        
        /// <summary>
        /// Status passed to the toolbar in Render.
        /// </summary>
        public string DATA_STATUS
        {
            get
            {
                return _DATA_STATUS;
            }

            set
            {
                _DATA_STATUS = value;
            }
        }
        
        
        /// <summary>
        /// Seeds each key box from its "lnk_" request parameter, leaving a box untouched when the
        /// parameter is empty. OnInit calls it after the form controls exist and only when
        /// ZZXNowBlock is empty.
        /// </summary>
        private void _Initialize()
        {
          
            if((ZZGeneral.XRequest("lnk_ZNRIGHTM_ROLE_CODE")!="")) {
                objZNRIGHTM_ROLE_CODE.Text =ZZGeneral.XRequest("lnk_ZNRIGHTM_ROLE_CODE");
                
            }
            if((ZZGeneral.XRequest("lnk_ZNRIGHTM_LOGON_ID")!="")) {
                objZNRIGHTM_LOGON_ID.Text =ZZGeneral.XRequest("lnk_ZNRIGHTM_LOGON_ID");
                
            }
            if((ZZGeneral.XRequest("lnk_ZNRIGHTM_UID_CODE")!="")) {
                objZNRIGHTM_UID_CODE.Text =ZZGeneral.XRequest("lnk_ZNRIGHTM_UID_CODE");
                
            }
            
        }

        /// <summary>
        /// The order of steps matters. Request state comes first, then the contexts, the language
        /// fallback and the logon id. Captions, panels and the authorization checks follow, then
        /// the form, the window initialization, the link-based seeding and finally business-object
        /// setup. Authorize set here decides whether Process runs.
        /// </summary>
        public override void OnInit(HttpContext objHttpContext)
        {
        
            
			// The page code must be set before it is written into objXStatus and given to every
			// helper below.
			this.UID_CODE="UID02108A";
			DbName=ZZGeneral.DbName();
			
			objXStatus.OnInit(objHttpContext);
            objXStatus["ZZXUID_CODE"]=UID_CODE;
            objXStatus["ZZUSQL_CODE"]="QID02108A";
            
            // These values come from the previous Render's write-back into objXStatus.
            ZZLiveBlock=objXStatus["ZZLiveBlock"];
            ZZEventStatus=objXStatus["ZZEventStatus"];
            ZZEventStage=objXStatus["ZZEventStage"];
            ZZEventArgs=objXStatus["ZZEventArgs"];
            ZZXNowState=objXStatus["ZZXNowState"];
            ZZStageCode=objXStatus["ZZStageCode"];
            LOGON_LANG=objXStatus["LOGON_LANG"];
            
            oWindow.ZZLiveBlock=ZZLiveBlock;
            
            
            // Trans is the only writeable context and is used by the handlers and settings;
            // ReadMode serves captions, panels, lookups, toolbars and rendering.
            Trans= new StreamContext();
            Trans.DbName=DbName;
            Trans.Writeable=true;
            Trans.LOGON_LANG=LOGON_LANG;
            Trans.ZZLiveBlock=ZZLiveBlock;
            
            ReadMode= new StreamContext();
            ReadMode.DbName=DbName;
            ReadMode.LOGON_LANG=LOGON_LANG;
            ReadMode.ZZLiveBlock=ZZLiveBlock;
            ReadMode.Writeable=false;
            
           
            //If LOGON_LANG is null then found default language from LiveBlock .
            XLiveManagement _XLiveManagement=XLiveManagement.getInstance();
            
            _XLiveManagement.DbName=DbName;
            
            // Only when the request state has no language is it taken from the live block and
            // stored back into objXStatus; if the block is not found, the language stays empty.
            if(LOGON_LANG=="") {
                XLiveBlock _XLiveBlock=_XLiveManagement[ZZLiveBlock];
                if(_XLiveBlock==null) {
                    
                }else {
                    LOGON_LANG= _XLiveBlock.LOGON_LANG;
                    
                    objXStatus["LOGON_LANG"]=LOGON_LANG;
                }
            
            }
            
            // An empty logon id here leads to the session-timeout message below.
            ZZLOGON_ID=_XLiveManagement.ZZLOGON_ID(ZZLiveBlock);
            
            
            
            objULabel=new ZZCaptions(); 
            objULabel.ZZLiveBlock=objXStatus["ZZLiveBlock"];
            objULabel.Trans=ReadMode;
            objULabel.DbName=DbName;
            objULabel.LOGON_LANG=LOGON_LANG;
            
            oWebWxfPanel.ZZMUKI_EDITION=IXLELIN_EDITION;
            oWebWxfPanel.LOGON_LANG=LOGON_LANG;
            oWebWxfDetal.LOGON_LANG=LOGON_LANG;
            
            oWebWxfPanel.Name="Wxf";
            oWebWxfDetal.Name="Dtl";

            _DocsPermission.ZZLiveBlock=ZZLiveBlock;
            _DocsPermission.Trans=ReadMode;
            
            
            oBusinessLogic.ZZLiveBlock=ZZLiveBlock;
            
            
            //For query lookup,wxfpanl,doc structure
            dbTab _dbTab= new dbTab();
            _dbTab.ZZLiveBlock=ZZLiveBlock;
            _dbTab.UID_CODE=UID_CODE;
            _dbTab.LOGON_LANG=LOGON_LANG;
            _dbTab.Trans=ReadMode;
            // Create builds the panels for this page code, and they are handed to the window next.
            _dbTab.Create();
            objWebPanels=_dbTab.Panels;
           
            
                        
            oWindow.AddPanels(objWebPanels);
            
            
            ZZSetting _Setting= new ZZSetting();
            _Setting.Trans=Trans;
        
            // There are three outcomes. An empty logon id gives a timeout message, a request the
            // live block rejects gives an invalid-login message, and otherwise the ACCESS right
            // decides. Each refusal sets Authorize false, which stops Process from dispatching.
            if(ZZLOGON_ID.Equals("")) {
                Authorize=false;
                oWindow.XMessage=objULabel.Caption(UID_CODE,"lbl_Sessiontimeout");
            }else if(!_XLiveManagement.CheckValidRequest(ZZLiveBlock)) {
                Authorize=false;
                oWindow.XMessage=objULabel.Caption(UID_CODE,"lbl_InValidLogin");
            }else {
            
                if(_DocsPermission.AccessRight(UID_CODE,ZZLOGON_ID,"ACCESS"))
                {
                    Authorize=true;
                    
                    oBusinessLogic.ZZLOGON_ID=ZZLOGON_ID;
                    
                   

                    objULabel.LoadCaption();
                    
                    objWebOption.Name="Txt_Quick_Field";
                    objWebOption.STAGEU_STATUS="VIEW";
                    objWebOption.UID_STAGE_CODE="VIEW";
                    
                    // The setting defaults to "YES"; when true, the any-column option is added
                    // first and the option control's stage values are set to HIDDEN.
                    bool bZZLOOKUP_ANY_COLUMN=_Setting.getBoolean("ZZLOOKUP_ANY_COLUMN","YES");
                    if(bZZLOOKUP_ANY_COLUMN) {
                    objWebOption.Add("ZZLOOKUP_ANY_COLUMN",objULabel.Caption(UID_CODE,"lbl_ZZLOOKUP_ANY_COLUMN")); 
                    objWebOption.STAGEU_STATUS="HIDDEN";
                    objWebOption.STAGE_CODE="HIDDEN";
                    }
                    // Option values are table-qualified column names, and OnRetrieve uses them
                    // directly as COLUMN_REFX.
                    objWebOption.Add("ZNRIGHTM.ROLE_CODE",objULabel.Caption(UID_CODE,"lbl_ROLE_CODE")); 
                    
                    objWebOption.Add("ZNRIGHTM.LOGON_ID",objULabel.Caption(UID_CODE,"lbl_LOGON_ID")); 
                    
                    objWebOption.Add("ZNRIGHTM.UID_CODE",objULabel.Caption(UID_CODE,"lbl_UID_CODE")); 
                    
                    
                    objWebLookup.UGET_CODE="QDD02108A";
                    objWebLookup.ZZLiveBlock=objXStatus["ZZLiveBlock"];
                    
                    objWebLookup.LOGON_LANG=LOGON_LANG;
                    
                    objWebLookup.Trans=ReadMode;
                    objWebLookup.XWebOption=objWebOption;
                    oWindow.AddLookUp(objWebLookup);
                    
                    
                    
                    XOption _XOption= new XOption();
                    _XOption.ZZLiveBlock=objXStatus["ZZLiveBlock"];
                    _XOption.UID_CODE=UID_CODE;
                    _XOption.Trans=ReadMode;
                    _XOption.LOGON_LANG=LOGON_LANG;
                    
                    XDepend _XDepend= new XDepend();
                    _XDepend.ZZLiveBlock=objXStatus["ZZLiveBlock"];
                    _XDepend.UID_CODE=UID_CODE;
                    _XDepend.Trans=ReadMode;
                    _XDepend.LOGON_LANG=LOGON_LANG;
                    
                    _XDepend.ZZLOGON_ID=ZZLOGON_ID;
                    

                    //Initialize() CDF
                    ZZCDF _ZZCDF = new ZZCDF();
                    _ZZCDF.UID_CODE=UID_CODE;
                    _ZZCDF.Trans=ReadMode;
                    _ZZCDF.LOGON_LANG=LOGON_LANG;
                    
                    
                    
                    oXForm= new XForm();
                    
                    
                    oXForm.ZZLiveBlock=ZZLiveBlock;
                    oXForm.UID_CODE=UID_CODE;
                    oXForm.DbName=DbName;
                    oXForm.LOGON_LANG=LOGON_LANG;
                    // Fields sort by Index from 102000 to 112000 in steps of 1000, and NEW_LINE
                    // starts a row. That gives role code and name, then logon id and user name,
                    // then UID code and name, then access, add and update, then delete and post.
                    objZNRIGHTM_ROLE_CODE .Name="Txt_ZNRIGHTM_ROLE_CODE";
                    objZNRIGHTM_ROLE_CODE .OnBlurEvents="";
                    objZNRIGHTM_ROLE_CODE .Length=10;
                    objZNRIGHTM_ROLE_CODE .Height=0;
                    objZNRIGHTM_ROLE_CODE .Decimal_Point=0;
                    // The key fields list only the ADDNEW stage, the five flags list ADDNEW and
                    // UPDATE, and the name fields list none.
                    objZNRIGHTM_ROLE_CODE .STAGEU_STATUS="ADDNEW";
                    // Role code and UID code are compulsory, while the logon id is not.
                    objZNRIGHTM_ROLE_CODE .Compulsory=true;
                    objZNRIGHTM_ROLE_CODE .Caption=objULabel.Caption(UID_CODE,"lbl_ROLE_CODE");
                    objZNRIGHTM_ROLE_CODE .COLSPAN=1;
                    objZNRIGHTM_ROLE_CODE .ROWSPAN=1;
                    objZNRIGHTM_ROLE_CODE .Index=102000;
                    objZNRIGHTM_ROLE_CODE .NEW_LINE=true;
                    objZNRIGHTM_ROLE_CODE .NEW_CELL=true;
                    objZNRIGHTM_ROLE_CODE .LINE_REVEAL=false;
                    
                    oXForm.AddObject(objZNRIGHTM_ROLE_CODE);
                    
                    
                    //WebBrowser
                    objZNRIGHTM_ROLE_CODE.Browser=objZNRIGHTM_ROLE_CODEBrw;
                    // The browser picks values from another table's active field, here
                    // ZNROLETM.ROLE_CODE; the logon and UID browsers below use ZNUSERTM and
                    // ZUPRGHDM.
                    objZNRIGHTM_ROLE_CODEBrw.UGET_CODE="BXD20016A";
                    objZNRIGHTM_ROLE_CODEBrw.Data_Viewer="";
                    objZNRIGHTM_ROLE_CODEBrw.ACTIVE_FIELD="ZNROLETM.ROLE_CODE";
                    objZNRIGHTM_ROLE_CODE .OnBlurEvents="RefreshData('BXD20016A','XREF','Txt_ZNRIGHTM_ROLE_CODE');";
		            objZNRIGHTM_ROLE_CODE .OnBlurEvents="RefreshData('BXD20183A','VIEW','Txt_ZNRIGHTM_ROLE_CODE');";  
                    objZNRIGHTM_ROLE_CODE .UGET_CODE="BXD20016A";
                    
                    
                    
                    
                    
                    // The name fields span seven columns beside their one-column key fields and
                    // are filled from the entity's name values.
                    objVARIABLE_ROLE_NAME01 .Name="Txt_VARIABLE_ROLE_NAME01";
                    objVARIABLE_ROLE_NAME01 .OnBlurEvents="";
                    objVARIABLE_ROLE_NAME01 .Length=40;
                    objVARIABLE_ROLE_NAME01 .Height=0;
                    objVARIABLE_ROLE_NAME01 .Decimal_Point=0;
                    objVARIABLE_ROLE_NAME01 .STAGEU_STATUS="";
                    objVARIABLE_ROLE_NAME01 .Compulsory=false;
                    objVARIABLE_ROLE_NAME01 .Caption=objULabel.Caption(UID_CODE,"lbl_ROLE_NAME01");
                    objVARIABLE_ROLE_NAME01 .COLSPAN=7;
                    objVARIABLE_ROLE_NAME01 .ROWSPAN=1;
                    objVARIABLE_ROLE_NAME01 .Index=103000;
                    objVARIABLE_ROLE_NAME01 .NEW_LINE=false;
                    objVARIABLE_ROLE_NAME01 .NEW_CELL=true;
                    objVARIABLE_ROLE_NAME01 .LINE_REVEAL=false;
                    
                    oXForm.AddObject(objVARIABLE_ROLE_NAME01);
                    
                    
                    
                    objZNRIGHTM_LOGON_ID .Name="Txt_ZNRIGHTM_LOGON_ID";
                    objZNRIGHTM_LOGON_ID .OnBlurEvents="";
                    objZNRIGHTM_LOGON_ID .Length=10;
                    objZNRIGHTM_LOGON_ID .Height=0;
                    objZNRIGHTM_LOGON_ID .Decimal_Point=0;
                    objZNRIGHTM_LOGON_ID .STAGEU_STATUS="ADDNEW";
                    objZNRIGHTM_LOGON_ID .Compulsory=false;
                    objZNRIGHTM_LOGON_ID .Caption=objULabel.Caption(UID_CODE,"lbl_LOGON_ID");
                    objZNRIGHTM_LOGON_ID .COLSPAN=1;
                    objZNRIGHTM_LOGON_ID .ROWSPAN=1;
                    objZNRIGHTM_LOGON_ID .Index=104000;
                    objZNRIGHTM_LOGON_ID .NEW_LINE=true;
                    objZNRIGHTM_LOGON_ID .NEW_CELL=true;
                    objZNRIGHTM_LOGON_ID .LINE_REVEAL=false;
                    
                    oXForm.AddObject(objZNRIGHTM_LOGON_ID);
                    
                    
                    //WebBrowser
                    objZNRIGHTM_LOGON_ID.Browser=objZNRIGHTM_LOGON_IDBrw;
                    objZNRIGHTM_LOGON_IDBrw.UGET_CODE="BXD20018A";
                    objZNRIGHTM_LOGON_IDBrw.Data_Viewer="";
                    objZNRIGHTM_LOGON_IDBrw.ACTIVE_FIELD="ZNUSERTM.LOGON_ID";
                    objZNRIGHTM_LOGON_ID .OnBlurEvents="RefreshData('BXD20018A','XREF','Txt_ZNRIGHTM_LOGON_ID');";
		            objZNRIGHTM_LOGON_ID .OnBlurEvents="RefreshData('BXD20182A','VIEW','Txt_ZNRIGHTM_LOGON_ID');";  
                    objZNRIGHTM_LOGON_ID .UGET_CODE="BXD20018A";
                    
                    
                    
                    
                    
                    objVARIABLE_USER_NAME01 .Name="Txt_VARIABLE_USER_NAME01";
                    objVARIABLE_USER_NAME01 .OnBlurEvents="";
                    objVARIABLE_USER_NAME01 .Length=40;
                    objVARIABLE_USER_NAME01 .Height=0;
                    objVARIABLE_USER_NAME01 .Decimal_Point=0;
                    objVARIABLE_USER_NAME01 .STAGEU_STATUS="";
                    objVARIABLE_USER_NAME01 .Compulsory=false;
                    objVARIABLE_USER_NAME01 .Caption=objULabel.Caption(UID_CODE,"lbl_USER_NAME01");
                    objVARIABLE_USER_NAME01 .COLSPAN=7;
                    objVARIABLE_USER_NAME01 .ROWSPAN=1;
                    objVARIABLE_USER_NAME01 .Index=105000;
                    objVARIABLE_USER_NAME01 .NEW_LINE=false;
                    objVARIABLE_USER_NAME01 .NEW_CELL=true;
                    objVARIABLE_USER_NAME01 .LINE_REVEAL=false;
                    
                    oXForm.AddObject(objVARIABLE_USER_NAME01);
                    
                    
                    
                    objZNRIGHTM_UID_CODE .Name="Txt_ZNRIGHTM_UID_CODE";
                    objZNRIGHTM_UID_CODE .OnBlurEvents="";
                    objZNRIGHTM_UID_CODE .Length=10;
                    objZNRIGHTM_UID_CODE .Height=0;
                    objZNRIGHTM_UID_CODE .Decimal_Point=0;
                    objZNRIGHTM_UID_CODE .STAGEU_STATUS="ADDNEW";
                    objZNRIGHTM_UID_CODE .Compulsory=true;
                    objZNRIGHTM_UID_CODE .Caption=objULabel.Caption(UID_CODE,"lbl_UID_CODE");
                    objZNRIGHTM_UID_CODE .COLSPAN=1;
                    objZNRIGHTM_UID_CODE .ROWSPAN=1;
                    objZNRIGHTM_UID_CODE .Index=106000;
                    objZNRIGHTM_UID_CODE .NEW_LINE=true;
                    objZNRIGHTM_UID_CODE .NEW_CELL=true;
                    objZNRIGHTM_UID_CODE .LINE_REVEAL=false;
                    
                    oXForm.AddObject(objZNRIGHTM_UID_CODE);
                    
                    
                    //WebBrowser
                    objZNRIGHTM_UID_CODE.Browser=objZNRIGHTM_UID_CODEBrw;
                    objZNRIGHTM_UID_CODEBrw.UGET_CODE="BXD20017A";
                    objZNRIGHTM_UID_CODEBrw.Data_Viewer="";
                    objZNRIGHTM_UID_CODEBrw.ACTIVE_FIELD="ZUPRGHDM.UID_CODE";
                    objZNRIGHTM_UID_CODE .OnBlurEvents="RefreshData('BXD20017A','XREF','Txt_ZNRIGHTM_UID_CODE');";
		            objZNRIGHTM_UID_CODE .OnBlurEvents="RefreshData('BXD20297A','VIEW','Txt_ZNRIGHTM_UID_CODE');";  
                    objZNRIGHTM_UID_CODE .UGET_CODE="BXD20017A";
                    
                    
                    
                    
                    
                    objVARIABLE_UID_NAME01 .Name="Txt_VARIABLE_UID_NAME01";
                    objVARIABLE_UID_NAME01 .OnBlurEvents="";
                    objVARIABLE_UID_NAME01 .Length=40;
                    objVARIABLE_UID_NAME01 .Height=0;
                    objVARIABLE_UID_NAME01 .Decimal_Point=0;
                    objVARIABLE_UID_NAME01 .STAGEU_STATUS="";
                    objVARIABLE_UID_NAME01 .Compulsory=false;
                    objVARIABLE_UID_NAME01 .Caption=objULabel.Caption(UID_CODE,"lbl_UID_NAME01");
                    objVARIABLE_UID_NAME01 .COLSPAN=7;
                    objVARIABLE_UID_NAME01 .ROWSPAN=1;
                    objVARIABLE_UID_NAME01 .Index=107000;
                    objVARIABLE_UID_NAME01 .NEW_LINE=false;
                    objVARIABLE_UID_NAME01 .NEW_CELL=true;
                    objVARIABLE_UID_NAME01 .LINE_REVEAL=false;
                    
                    oXForm.AddObject(objVARIABLE_UID_NAME01);
                    
                    
                    
                    objZNRIGHTM_ALLOW_ACCESS .Name="Txt_ZNRIGHTM_ALLOW_ACCESS";
                    objZNRIGHTM_ALLOW_ACCESS .OnBlurEvents="";
                    objZNRIGHTM_ALLOW_ACCESS .Length=2;
                    objZNRIGHTM_ALLOW_ACCESS .Height=0;
                    objZNRIGHTM_ALLOW_ACCESS .Decimal_Point=0;
                    objZNRIGHTM_ALLOW_ACCESS .STAGEU_STATUS="ADDNEW,UPDATE";
                    objZNRIGHTM_ALLOW_ACCESS .Compulsory=false;
                    objZNRIGHTM_ALLOW_ACCESS .Caption=objULabel.Caption(UID_CODE,"lbl_ALLOW_ACCESS");
                    objZNRIGHTM_ALLOW_ACCESS .COLSPAN=1;
                    objZNRIGHTM_ALLOW_ACCESS .ROWSPAN=1;
                    objZNRIGHTM_ALLOW_ACCESS .Index=108000;
                    objZNRIGHTM_ALLOW_ACCESS .NEW_LINE=true;
                    objZNRIGHTM_ALLOW_ACCESS .NEW_CELL=true;
                    objZNRIGHTM_ALLOW_ACCESS .LINE_REVEAL=false;
                    
                    oXForm.AddObject(objZNRIGHTM_ALLOW_ACCESS);
                    
                    
                    
                    objZNRIGHTM_ALLOW_ADDNEW .Name="Txt_ZNRIGHTM_ALLOW_ADDNEW";
                    objZNRIGHTM_ALLOW_ADDNEW .OnBlurEvents="";
                    objZNRIGHTM_ALLOW_ADDNEW .Length=2;
                    objZNRIGHTM_ALLOW_ADDNEW .Height=0;
                    objZNRIGHTM_ALLOW_ADDNEW .Decimal_Point=0;
                    objZNRIGHTM_ALLOW_ADDNEW .STAGEU_STATUS="ADDNEW,UPDATE";
                    objZNRIGHTM_ALLOW_ADDNEW .Compulsory=false;
                    objZNRIGHTM_ALLOW_ADDNEW .Caption=objULabel.Caption(UID_CODE,"lbl_ALLOW_ADDNEW");
                    objZNRIGHTM_ALLOW_ADDNEW .COLSPAN=1;
                    objZNRIGHTM_ALLOW_ADDNEW .ROWSPAN=1;
                    objZNRIGHTM_ALLOW_ADDNEW .Index=109000;
                    objZNRIGHTM_ALLOW_ADDNEW .NEW_LINE=false;
                    objZNRIGHTM_ALLOW_ADDNEW .NEW_CELL=true;
                    objZNRIGHTM_ALLOW_ADDNEW .LINE_REVEAL=false;
                    
                    oXForm.AddObject(objZNRIGHTM_ALLOW_ADDNEW);
                    
                    
                    
                    objZNRIGHTM_ALLOW_UPDATE .Name="Txt_ZNRIGHTM_ALLOW_UPDATE";
                    objZNRIGHTM_ALLOW_UPDATE .OnBlurEvents="";
                    objZNRIGHTM_ALLOW_UPDATE .Length=2;
                    objZNRIGHTM_ALLOW_UPDATE .Height=0;
                    objZNRIGHTM_ALLOW_UPDATE .Decimal_Point=0;
                    objZNRIGHTM_ALLOW_UPDATE .STAGEU_STATUS="ADDNEW,UPDATE";
                    objZNRIGHTM_ALLOW_UPDATE .Compulsory=false;
                    objZNRIGHTM_ALLOW_UPDATE .Caption=objULabel.Caption(UID_CODE,"lbl_ALLOW_UPDATE");
                    objZNRIGHTM_ALLOW_UPDATE .COLSPAN=1;
                    objZNRIGHTM_ALLOW_UPDATE .ROWSPAN=1;
                    objZNRIGHTM_ALLOW_UPDATE .Index=110000;
                    objZNRIGHTM_ALLOW_UPDATE .NEW_LINE=false;
                    objZNRIGHTM_ALLOW_UPDATE .NEW_CELL=true;
                    objZNRIGHTM_ALLOW_UPDATE .LINE_REVEAL=false;
                    
                    oXForm.AddObject(objZNRIGHTM_ALLOW_UPDATE);
                    
                    
                    
                    objZNRIGHTM_ALLOW_DELETE .Name="Txt_ZNRIGHTM_ALLOW_DELETE";
                    objZNRIGHTM_ALLOW_DELETE .OnBlurEvents="";
                    objZNRIGHTM_ALLOW_DELETE .Length=2;
                    objZNRIGHTM_ALLOW_DELETE .Height=0;
                    objZNRIGHTM_ALLOW_DELETE .Decimal_Point=0;
                    objZNRIGHTM_ALLOW_DELETE .STAGEU_STATUS="ADDNEW,UPDATE";
                    objZNRIGHTM_ALLOW_DELETE .Compulsory=false;
                    objZNRIGHTM_ALLOW_DELETE .Caption=objULabel.Caption(UID_CODE,"lbl_ALLOW_DELETE");
                    objZNRIGHTM_ALLOW_DELETE .COLSPAN=1;
                    objZNRIGHTM_ALLOW_DELETE .ROWSPAN=1;
                    objZNRIGHTM_ALLOW_DELETE .Index=111000;
                    objZNRIGHTM_ALLOW_DELETE .NEW_LINE=true;
                    objZNRIGHTM_ALLOW_DELETE .NEW_CELL=true;
                    objZNRIGHTM_ALLOW_DELETE .LINE_REVEAL=false;
                    
                    oXForm.AddObject(objZNRIGHTM_ALLOW_DELETE);
                    
                    
                    
                    objZNRIGHTM_ALLOW_POSTE .Name="Txt_ZNRIGHTM_ALLOW_POSTE";
                    objZNRIGHTM_ALLOW_POSTE .OnBlurEvents="";
                    objZNRIGHTM_ALLOW_POSTE .Length=2;
                    objZNRIGHTM_ALLOW_POSTE .Height=0;
                    objZNRIGHTM_ALLOW_POSTE .Decimal_Point=0;
                    objZNRIGHTM_ALLOW_POSTE .STAGEU_STATUS="ADDNEW,UPDATE";
                    objZNRIGHTM_ALLOW_POSTE .Compulsory=false;
                    objZNRIGHTM_ALLOW_POSTE .Caption=objULabel.Caption(UID_CODE,"lbl_ALLOW_POSTE");
                    objZNRIGHTM_ALLOW_POSTE .COLSPAN=1;
                    objZNRIGHTM_ALLOW_POSTE .ROWSPAN=1;
                    objZNRIGHTM_ALLOW_POSTE .Index=112000;
                    objZNRIGHTM_ALLOW_POSTE .NEW_LINE=false;
                    objZNRIGHTM_ALLOW_POSTE .NEW_CELL=true;
                    objZNRIGHTM_ALLOW_POSTE .LINE_REVEAL=false;
                    
                    oXForm.AddObject(objZNRIGHTM_ALLOW_POSTE);
                    
                    // Each custom field definition becomes one control added after the fixed
                    // fields and also kept in _ZZCDFElect.
                    _ZZCDF.Process();
                    foreach(XContext Item in _ZZCDF.ZZCDFS) {
                        AComponent _WebControl;
                    
                        // The control type comes from CDF_TP_CODE: "D" gives a date box, "L" a
                        // check box, "N" a float box, and anything else gives a text box.
                        if(Item.getValue("CDF_TP_CODE")=="D") { //--1.For DateBox
                            _WebControl = new WebDateBox();
                            
                        }else if(Item.getValue("CDF_TP_CODE")=="L") { //--2.For Checkbox
                            _WebControl = new WebCheckBox();
                            
                        }else if(Item.getValue("CDF_TP_CODE")=="N") {
                            _WebControl = new WebFloatBox();
                            
                        }else {
                            _WebControl = new WebTextBox();
                        }
                        
                        // The control name is "Txt_CDF_" plus the definition code; it is
                        // compulsory when the column is not nullable, and its position comes from
                        // ORDINAL.
                        _WebControl.Name="Txt_CDF_"+Item.getValue("CDF_CODE");
                        _WebControl.Length=Item.getInteger("CDF_LENGTH");
                        _WebControl.Height=1;
                        _WebControl.Decimal_Point=Item.getInteger("DECIMAL_POINT");
                        _WebControl.STAGEU_STATUS=Item.getValue("STAGEU_STATUS");
                        _WebControl.Compulsory=!Item.getBoolean("COLUMN_NULLABLE");
                        
                        //Use Label_ID first
                        if(Item.getValue("LABEL_ID")!="") {
                            _WebControl.Caption=objULabel.Caption(UID_CODE,Item.getValue("LABEL_ID"));
                        }else {
                            _WebControl.Caption=Item.getValue("CDF_NAME01");
                        }
                        
                        _WebControl.COLSPAN=1;
                        _WebControl.ROWSPAN=1; 
                        _WebControl.Index=Item.getInteger("ORDINAL");
                        _WebControl.NEW_LINE=true; //1.always new line,2.New cell
                        _WebControl.NEW_CELL=true; //1.always new line,2.New cell
                        _WebControl.LINE_REVEAL=false;
                        _WebControl.OBJECT_CLASS="";
                        
                        _ZZCDFElect.Add(_WebControl);
                        oXForm.AddObject(_WebControl);
                    }
                    
                    
                    objZZUSRDefine.ZZLiveBlock=ZZLiveBlock;
                    objZZUSRDefine.UID_CODE=UID_CODE;
                    objZZUSRDefine.Trans=ReadMode;
                    objZZUSRDefine.DbName=DbName;
                    objZZUSRDefine.STAGE_CODE=ZZStageCode;
                    
                    
                    // Captions join through AuthObject rather than AddObject and only with the
                    // SECURITY_CODE right; NEW_LINE pairs them, for example codes 1 and 2 share a
                    // row.
                    if(_DocsPermission.AccessRight(UID_CODE,ZZLOGON_ID,"SECURITY_CODE")) {
                        objZNRIGHTM_USECURITY_CODE1 .NEW_LINE=true;
                        objZNRIGHTM_USECURITY_CODE1 .Name="Txt_ZNRIGHTM_USECURITY_CODE1";
                        objZNRIGHTM_USECURITY_CODE1 .Caption=objULabel.Caption(UID_CODE,"lbl_USECURITY_CODE1");
                        oXForm.AuthObject(objZNRIGHTM_USECURITY_CODE1);
                        
                        objZNRIGHTM_USECURITY_CODE2 .Name="Txt_ZNRIGHTM_USECURITY_CODE2";
                        objZNRIGHTM_USECURITY_CODE2 .Caption=objULabel.Caption(UID_CODE,"lbl_USECURITY_CODE2");
                        oXForm.AuthObject(objZNRIGHTM_USECURITY_CODE2);
                        
                        objZNRIGHTM_USECURITY_CODE3 .NEW_LINE=true;
                        objZNRIGHTM_USECURITY_CODE3 .Name="Txt_ZNRIGHTM_USECURITY_CODE3";
                        objZNRIGHTM_USECURITY_CODE3 .Caption=objULabel.Caption(UID_CODE,"lbl_USECURITY_CODE3");
                        oXForm.AuthObject(objZNRIGHTM_USECURITY_CODE3);
                        
                        objZNRIGHTM_USECURITY_CODE4 .Name="Txt_ZNRIGHTM_USECURITY_CODE4";
                        objZNRIGHTM_USECURITY_CODE4 .Caption=objULabel.Caption(UID_CODE,"lbl_USECURITY_CODE4");
                        oXForm.AuthObject(objZNRIGHTM_USECURITY_CODE4);
                        
                        objZNRIGHTM_USECURITY_CODE5 .NEW_LINE=true;
                        objZNRIGHTM_USECURITY_CODE5 .Name="Txt_ZNRIGHTM_USECURITY_CODE5";
                        objZNRIGHTM_USECURITY_CODE5 .Caption=objULabel.Caption(UID_CODE,"lbl_USECURITY_CODE5");
                        oXForm.AuthObject(objZNRIGHTM_USECURITY_CODE5);
                        
                        objZNRIGHTM_USECURITY_CODE6 .Name="Txt_ZNRIGHTM_USECURITY_CODE6";
                        objZNRIGHTM_USECURITY_CODE6 .Caption=objULabel.Caption(UID_CODE,"lbl_USECURITY_CODE6");
                        oXForm.AuthObject(objZNRIGHTM_USECURITY_CODE6);
                        
                        objZNRIGHTM_USECURITY_RIGHT .NEW_LINE=true;
                        objZNRIGHTM_USECURITY_RIGHT .Name="Txt_ZNRIGHTM_USECURITY_RIGHT";
                        objZNRIGHTM_USECURITY_RIGHT .Caption=objULabel.Caption(UID_CODE,"lbl_USECURITY_RIGHT");
                        oXForm.AuthObject(objZNRIGHTM_USECURITY_RIGHT);
                        
                        objZNRIGHTM_USTAGE_CODE .NEW_LINE=false;
                        objZNRIGHTM_USTAGE_CODE .Name="Txt_ZNRIGHTM_USTAGE_CODE";
                        objZNRIGHTM_USTAGE_CODE .Caption=objULabel.Caption(UID_CODE,"lbl_USTAGE_CODE");
                        oXForm.AuthObject(objZNRIGHTM_USTAGE_CODE);
                        
                        objZNRIGHTM_UZADD_DATE .NEW_LINE=true;
                        objZNRIGHTM_UZADD_DATE .Name="Txt_ZNRIGHTM_UZADD_DATE";
                        objZNRIGHTM_UZADD_DATE .Caption=objULabel.Caption(UID_CODE,"lbl_UZADD_DATE");
                        oXForm.AuthObject(objZNRIGHTM_UZADD_DATE);
                        
                        objZNRIGHTM_UZADD_USER .Name="Txt_ZNRIGHTM_UZADD_USER";
                        objZNRIGHTM_UZADD_USER .Caption=objULabel.Caption(UID_CODE,"lbl_UZADD_USER");
                        oXForm.AuthObject(objZNRIGHTM_UZADD_USER);
                        
                        objZNRIGHTM_UZCHG_DATE .NEW_LINE=true;
                        objZNRIGHTM_UZCHG_DATE .Name="Txt_ZNRIGHTM_UZCHG_DATE";
                        objZNRIGHTM_UZCHG_DATE .Caption=objULabel.Caption(UID_CODE,"lbl_UZCHG_DATE");
                        oXForm.AuthObject(objZNRIGHTM_UZCHG_DATE);
                        
                        objZNRIGHTM_UZCHG_USER .Name="Txt_ZNRIGHTM_UZCHG_USER";
                        objZNRIGHTM_UZCHG_USER .Caption=objULabel.Caption(UID_CODE,"lbl_UZCHG_USER");
                        oXForm.AuthObject(objZNRIGHTM_UZCHG_USER);
                    }
                    
                    
                    objDATA_VFS_UXDIR_CODE .Name="Txt_DATA_VFS_UXDIR_CODE";
                    objDATA_VFS_UXDIR_CODE .Caption=objULabel.Caption(UID_CODE,"lbl_UXDIR_CODE");
                    objDATA_VFS_UXDIR_CODE .NEW_CELL=true;
                    objDATA_VFS_UXDIR_CODE .NEW_LINE=true;
                    objDATA_VFS_UXDIR_CODE .Index=102002;
                    // Its stage status is HIDDEN while it still takes index 102002 on the form.
                    objDATA_VFS_UXDIR_CODE.STAGEU_STATUS="HIDDEN";
                    
                    oXForm.AddObject(objDATA_VFS_UXDIR_CODE);
                    
                    
                    objZNRIGHTM_XUID_CODE .NEW_LINE=true;
                    objZNRIGHTM_XUID_CODE .Name="Txt_ZNRIGHTM_XUID_CODE";
                    objZNRIGHTM_XUID_CODE .Caption=objULabel.Caption(UID_CODE,"lbl_XUID_CODE");
                    objZNRIGHTM_XUID_CODE.Text="UID02108A";
                    oXForm.AuthObject(objZNRIGHTM_XUID_CODE);
                    
                    //Build Function  /Stage XAction_Pattern_A,printer,...
                    _XDepend.XAction();
                    // Dependencies built by XAction are attached before the form goes to the
                    // window.
                    oXForm.AddXDepend(_XDepend.Depends);
                
                    
                    // The form is added only after every control, custom field and dependency is
                    // on it.
                    oWindow.AddWebForm(oXForm);
                    
                    
                    //------for Add New--
                     if(ZZEventStatus=="ADDNEW") {
                        
                     }
                    //------for Update--
                     if(ZZEventStatus=="UPDATE") {
                        
                   
                    }
                    //-----For WxfPanel
                    
                    //Query SQL    
                    oWebWxfPanel.UID_CODE=UID_CODE;
                    // The list panel uses query QID02108A, so the check below always adds it in
                    // this branch.
                    oWebWxfPanel.ZZLOGON_ID=ZZLOGON_ID;
                    oWebWxfPanel.USQL_CODE="QID02108A";
                    oWebWxfPanel.ZZLiveBlock=ZZLiveBlock;
                    oWebWxfPanel.LOGON_LANG=LOGON_LANG;
                    oWebWxfPanel.STAGEU_STATUS="VIEW";
                    
                    oWebWxfPanel.IsRender=true;
                    oWebWxfPanel.PageSize=15;  //List pange size
                    
                    
                    
                    oWebWxfDetal.UID_CODE=UID_CODE;
                    oWebWxfDetal.ZZLOGON_ID=ZZLOGON_ID;
                    // With an empty query code the detail panel is not added to the window, and
                    // Process_Aft's detail branch does nothing.
                    oWebWxfDetal.USQL_CODE="";
                    oWebWxfDetal.ZZLiveBlock=ZZLiveBlock;
                    oWebWxfDetal.LOGON_LANG=LOGON_LANG;
                    oWebWxfDetal.STAGEU_STATUS="VIEW";
                    
                    oWebWxfDetal.IsRender=true;
                    oWebWxfDetal.PageSize=10;
                    oWebWxfDetal.WxfLook_Up=false;
                    oWebWxfDetal.Height=200;
                    
                    if(oWebWxfPanel.USQL_CODE!="") {
                        oWindow.AddWxfPanel(oWebWxfPanel);
                    }
                    
                    if(oWebWxfDetal.USQL_CODE!="") {
                        oWindow.AddWxfDetail(oWebWxfDetal);
                    }
                    
                    
                }else {
                
                    // Refused access: no form, lookup or list panels are built, and only the
                    // access-right message is set.
                    objULabel.ZZLiveBlock=objXStatus["ZZLiveBlock"];
          
                    oWindow.XMessage=objULabel.Caption(UID_CODE,"lbl_AccessRight");
                    Authorize=false;
                }//end if access right
           }//end if Expire
           
           
           // Window initialization runs on every path, including refused requests, so their
           // messages are shown.
           oWindow.DbName=DbName;
           oWindow.OnInit(objHttpContext);
           
            
           #region "_Initialize"
           // Link parameters seed the key boxes only when ZZXNowBlock is empty.
           if(objXStatus["ZZXNowBlock"] =="") {
                _Initialize();
           }
           #endregion 
           
           
           
           // The business object gets its contexts and stage last, after authorization, then
           // Initialize.
           oBusinessLogic.LOGON_LANG=LOGON_LANG;
           oBusinessLogic.Trans=Trans;
           oBusinessLogic.ReadMode=ReadMode;
           oBusinessLogic.STAGE_CODE=objXStatus["ZZStageCode"];
           oBusinessLogic.Initialize();
           
        }//end oninit
        
        /// <summary>
        /// Saves the list view status and stage for a later ACTIVETAB retrieve, builds the toolbar
        /// from DATA_STATUS and the function and print buttons, and applies user definitions. It
        /// then writes the state back into objXStatus, renders the window and closes ReadMode last,
        /// since everything before it reads through it.
        /// </summary>
        public override void Render(HtmlTextWriter objTextWriter)  
        {
            
          ZZDebug.Write(ZFILE_NAME,(objWebPanels==null));
          
          objWebPanels.setValue("UID02108A","view_status",oWebWxfPanel.VIEW_STATUS);
          objWebPanels["UID02108A","stage"]=this.ZZStageCode;
          
            dbToolbar _dbToolbar = new dbToolbar();
             _dbToolbar.BTNS_CODE="BASIC;";
            _dbToolbar.UID_CODE =UID_CODE;
            _dbToolbar.STAGE_CODE = ZZStageCode;
            _dbToolbar.Trans =ReadMode;
            _dbToolbar.LOGON_LANG=LOGON_LANG;
            // The status set by the handlers decides which basic toolbar buttons are created.
            _dbToolbar.DATA_STATUS=DATA_STATUS;
            _dbToolbar.LOGON_LANG=LOGON_LANG;



            _dbToolbar.Create();
            objWebBTNS = _dbToolbar.XWebBTNS;
            
            ZZBTNS _ZZBTNS;
            _ZZBTNS= new ZZBTNS();
            _ZZBTNS.BTNS_CODE="UID02108A_FUNS;Basic_VFS";
            _ZZBTNS.UID_CODE=UID_CODE;
            _ZZBTNS.BTN_CLASS_CODE="FUNS";
            _ZZBTNS.LOGON_LANG=LOGON_LANG;
            _ZZBTNS.STAGE_CODE=ZZStageCode;
            _ZZBTNS.Trans=ReadMode;
            _ZZBTNS.Action();
            // oXForm is null for refused requests; this try swallows that and any other failure
            // while adding buttons.
            try {
              if(_ZZBTNS.BTNS!=null) {
                oXForm.AddXFuns(_ZZBTNS.BTNS);
               }
             }catch(Exception) {
                 
             }
            
            
             
            //print&Memo
            ZZBTNS _ZZBTNSPRINT;
            _ZZBTNSPRINT= new ZZBTNS();
            _ZZBTNSPRINT.BTNS_CODE="ADVANCE;UID02108A";
            _ZZBTNSPRINT.UID_CODE=UID_CODE;
            _ZZBTNSPRINT.BTN_CLASS_CODE="PRINT";
            _ZZBTNSPRINT.STAGE_CODE=ZZStageCode;
            _ZZBTNSPRINT.Trans=ReadMode;
            _ZZBTNSPRINT.LOGON_LANG=LOGON_LANG;


            _ZZBTNSPRINT.Action();
            try {
              if(_ZZBTNSPRINT.BTNS!=null) {
                oXForm.AddXPrints(_ZZBTNSPRINT.BTNS);
               }
            }catch(Exception) {
                 
            }
            
            oWindow.AddToolBar(objWebBTNS);
            
            objZZUSRDefine.ZZLiveBlock=ZZLiveBlock;
            objZZUSRDefine.UID_CODE=UID_CODE;
            objZZUSRDefine.STAGE_CODE=ZZStageCode;
            objZZUSRDefine.Trans=ReadMode;
            
            // The stage caption shows the stage that is saved for the next request below.
            objZNRIGHTM_USTAGE_CODE.Text=ZZStageCode;
            objZZUSRDefine.USRDefine(objZNRIGHTM_ROLE_CODE,"ZNRIGHTM","ROLE_CODE");
            objZZUSRDefine.USRDefine(objVARIABLE_ROLE_NAME01,"VARIABLE","ROLE_NAME01");
            objZZUSRDefine.USRDefine(objZNRIGHTM_LOGON_ID,"ZNRIGHTM","LOGON_ID");
            objZZUSRDefine.USRDefine(objVARIABLE_USER_NAME01,"VARIABLE","USER_NAME01");
            objZZUSRDefine.USRDefine(objZNRIGHTM_UID_CODE,"ZNRIGHTM","UID_CODE");
            objZZUSRDefine.USRDefine(objVARIABLE_UID_NAME01,"VARIABLE","UID_NAME01");
            objZZUSRDefine.USRDefine(objZNRIGHTM_ALLOW_ACCESS,"ZNRIGHTM","ALLOW_ACCESS");
            objZZUSRDefine.USRDefine(objZNRIGHTM_ALLOW_ADDNEW,"ZNRIGHTM","ALLOW_ADDNEW");
            objZZUSRDefine.USRDefine(objZNRIGHTM_ALLOW_UPDATE,"ZNRIGHTM","ALLOW_UPDATE");
            objZZUSRDefine.USRDefine(objZNRIGHTM_ALLOW_DELETE,"ZNRIGHTM","ALLOW_DELETE");
            objZZUSRDefine.USRDefine(objZNRIGHTM_ALLOW_POSTE,"ZNRIGHTM","ALLOW_POSTE");
            
            
            
            oWindow.UID_STAGE_CODE=ZZXNowState;
            oWindow.STAGE_CODE=ZZStageCode;
            
            
            // Written back here so the next request's OnInit reads the state this request ended
            // in.
            objXStatus["ZZXNowState"]=ZZXNowState;
            objXStatus["ZZStageCode"]=ZZStageCode;
            
            
            oWindow.WindowsStatus=objXStatus;
            oWindow.UID_CODE="UID02108A";
            oWindow.LOGON_LANG=LOGON_LANG;
            
            
            oWindow.Template="";
            oWindow.APP_PATH=APP_PATH;
            
            oWindow.Trans= ReadMode;
            oWindow.Render(objTextWriter);
            
            System.Text.StringBuilder sb =new System.Text.StringBuilder();
            System.IO.StringWriter sw = new System.IO.StringWriter(sb); 
            oWindow.CodeBlock(sw);
            // Closed only after the window and code block have been written, because both the
            // toolbar and the window used ReadMode.
            ReadMode.Close();
           
        } //end Render
        
 
    }//end class
}//end namespace
