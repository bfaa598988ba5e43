/*
 * Acts as a personal assistant agent in the "Assistance" institution for one runtime agent, and
 * answers that agent's requests with figures read from semicolon-separated history files.
 * RegisterAndEnterAssistedEI registers the assistant in role "PA" and moves it into the
 * "Assistance" and "Comm" scenes, which records the activity id. StartAssistance then binds the
 * served agent's name into that scene and says "start". Incoming requests go through
 * RequestSaidMessageReceived to InfoRt, which picks either a price statistic or a plain column
 * lookup. All of these read rows through RecoverPastRt from TracPastFolder, which must be set
 * before any request arrives.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml.Xsl;

using Zalmetro.ConnectionServer;
using Zalmetro.ConnectionServer.AmeliMessages;
using Zalmetro.ConnectionServer.AmeliEvents;
using Zalmetro.Ei;
using Zalmetro.Controllers.SecondLife;
using Zalmetro.Ei.Types;
using LumenWorks.Framework.IO.Csv;


namespace VixeeAssisted
{
    public class PersonalAssistant:EiAgent
    {
        #region Fields

        /// <summary>
        /// Holds the id of the Assistance scene state once the scenes are entered; it is -1 before
        /// that or if entering failed.
        /// </summary>
        int idAssistanceActivity;
        RuntimeAgent _rtAg;
        string tracCurrentFolder;
        string tracPastFolder;

		#endregion

        #region Properties

        public int IdAssistanceActivity
        {
            get { return idAssistanceActivity; }
            private set { idAssistanceActivity = value; }
        }

        public RuntimeAgent rtAg
        {
            get { return _rtAg; }
            set { _rtAg = value; }
        }

        public string TracCurrentFolder
        {
            get { return tracCurrentFolder; }
            set { tracCurrentFolder = value; }
        }

        public string TracPastFolder
        {
            get { return tracPastFolder; }
            set { tracPastFolder = value; }
        }

        #endregion

        #region Constructor

        public PersonalAssistant(RuntimeAgent agent)
        {
            rtAg = agent;

            // The assistant's name is built from the name of the agent it serves, e.g. an agent
            // named "buyer1" yields "pA_buyer1".
            this.Name = "pA_" + agent.ThisAgent.Name;
            _foreignID = "5f418cf5-1bce-447f-9cda-c64c84b45da0";
            _foreignName = "Personal Assistant";

            IdAssistanceActivity = -1; // Means not known
        }
        #endregion

        /// <summary>
        /// The scene moves are attempted even when registration fails; both results are merged with
        /// +=, and the caller checks the merged result with IsOk.
        /// </summary>
        public ActionResult RegisterAndEnterAssistedEI()
        {
            ActionResult actionResult = RegisterAgentAssistedEI();
            actionResult += MoveToAssistanceScenes();

            return actionResult;
        }

        protected ActionResult RegisterAgentAssistedEI()
        {
            string roleName = "PA";
            string eiName = "Assistance";

            // Registers under role "PA" in the "Assistance" institution; the short pause follows
            // only a successful registration.
            ActionResult actionResult = CausalConnectionServer.RegisterAgent(this, eiName, roleName);
            if (actionResult.IsOk)
                System.Threading.Thread.Sleep(100);

            return actionResult;
        }

        protected ActionResult MoveToAssistanceScenes()
        {
            // The "enterPA" transition must succeed before the scenes are entered; otherwise its
            // result is returned and IdAssistanceActivity stays -1.
            ActionResult actionResult = MoveToTransition("enterPA");
            if (!actionResult.IsOk)
                return actionResult;

            System.Threading.Thread.Sleep(100);
            actionResult = MoveToScenes(new string[] { "Assistance", "Comm" });
            System.Threading.Thread.Sleep(100);

            if (actionResult.IsOk)
            {
                // Only a successful move stores the scene state id as IdAssistanceActivity.
                EiAgentState state = GetStateByScene("Assistance");
                IdAssistanceActivity = state.SceneState.Id.Id;
            }
            return actionResult;
        }





        /// <summary>
        /// Must run after the assistant is in the Assistance scene, since it reads that state; it
        /// fails otherwise.
        /// </summary>
        public ActionResult StartAssistance()
        {
            EiAgentState assistance = GetStateByScene("Assistance");

            // Assign the value for variable $r$ in the predicate start = Instance = $rtAg$
            SceneState sceneState = assistance.EiState.GetSceneState(assistance.PsPosition);
            sceneState.Variables["r"] = new Instance(rtAg.ThisAgent.Name);

            // Says it is ready to start the assistance
            return assistance.Agent.SayMessage("start", assistance);
        }

        /// <summary>
        /// Handles a said request whose external XML holds a FunctionInstance/ListInstance, where
        /// element 0 is the request type and element 1 is the parameter list. Only "InfoRt" is
        /// answered; any other type returns OK without saying anything. Errors inside the switch
        /// come back as NotOkError, while a message without external content is refused.
        /// </summary>
        public ActionResult RequestSaidMessageReceived(SaidMessageEvent messageevent)
        {
            ActionResult result = ActionResult.OK;

            ListInstance reqMessage;
            if (messageevent.MessageExternal != null)
                reqMessage = EiTypeFactory.CreateType(messageevent.MessageExternal.SelectSingleNode("//FunctionInstance/ListInstance")) as ListInstance;
            else
            { return ActionResult.NotOkError("Not implemented yet!"); }

            string typeRequestMessage = (string) (reqMessage.List[0] as Instance).Value;
            ListInstance parameters = reqMessage.List[1] as ListInstance;

            EiAgentState assistance = GetStateByScene("Assistance");

            try
            {
                switch (typeRequestMessage)
                {
                    case "InfoRt":
                        List<string> values = InfoRt((parameters.List[0] as Instance).Value as string, (parameters.List[1] as Instance).Value as string, (parameters.List[2] as Instance).Value as string);

                        // Numbers the answers from 1, so the values "5" and "7" are sent as "Value
                        // 1: 5" and "Value 2: 7". The reply is said as "val", with its type and
                        // list set as properties.
                        ListInstance valueParam = new ListInstance();
                        int i = 1;
                        foreach (string v in values)
                        {
                            valueParam.List.Add(new Instance("Value " + i + ": " + v));
                            i++;
                        }

                        assistance.SetProperty("val.type", "InfoRt");
                        assistance.SetProperty("val.val", valueParam);
                        result = assistance.Agent.SayMessage("val", assistance);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                return ActionResult.NotOkError(e, "Error processing assistance!");
            }
            return result;
        }

        /// <summary>
        /// Both times lose their first character before parsing, so "x12" becomes 12. The names
        /// trans.med, trans.low and trans.high select a price statistic over agreements.csv. Any
        /// other name is read as table.column, e.g. "offers.price" reads column price of
        /// offers.csv, and a name without a dot throws.
        /// </summary>
        public List<string> InfoRt(string param, string time1, string time2)
        {
            List<string> values = new List<string>();
            if (param.CompareTo("trans.med") == 0)
            {
                values.Add(MedPrice(time1.Substring(1), time2.Substring(1)));
            } 
            else if(param.CompareTo("trans.low") == 0)
            {
                values.Add(LowPrice(time1.Substring(1), time2.Substring(1)));
            }
            else if (param.CompareTo("trans.high") == 0)
            {
                values.Add(HighPrice(time1.Substring(1), time2.Substring(1)));
            }
            else
            {

                string[] elements = param.Split('.');
                values = RecoverPastRt(elements[0]+".csv", elements[1], Int32.Parse(time1.Substring(1)), Int32.Parse(time2.Substring(1)));
            }

            return values;
        }

        /// <summary>
        /// Returns the quantity-weighted average price less 10%: prices 10 and 20 with quantities 1
        /// and 3 give (10+60)/4 = 17.5, then 15.75. A bad number in the rows, or fewer quantities
        /// than prices, yields null. Bad times throw, because they are parsed before the try.
        /// </summary>
        protected string MedPrice(string time1, string time2)
        {
            List<string> prices = RecoverPastRt("agreements.csv", "price", Int32.Parse(time1), Int32.Parse(time2));
            List<string> quantities = RecoverPastRt("agreements.csv", "quantity", Int32.Parse(time1), Int32.Parse(time2));

            try
            {
                double totalPaid = 0;
                double totalQuantities = 0;
                for (int i = 0; i < prices.Count; i++)
                {
                    double p = Double.Parse(prices[i]);
                    double q = Double.Parse(quantities[i]);

                    totalPaid += p * q;
                    totalQuantities += q;
                }
                // With no rows this is 0/0, which gives NaN rather than an exception.
                double price = totalPaid / totalQuantities;
                price = price - price * 10 / 100;
                return price.ToString();
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the smallest price in the range; with no rows, the string of Double.MaxValue is
        /// returned.
        /// </summary>
        protected string LowPrice(string time1, string time2)
        {
            double price = Double.MaxValue;
            List<string> prices = RecoverPastRt("agreements.csv", "price", Int32.Parse(time1), Int32.Parse(time2));

            for (int i = 0; i < prices.Count; i++)
            {
                double p = Double.Parse(prices[i]);
                if (price > p) price = p;
            }
            return price.ToString();
        }

        /// <summary>
        /// Returns the largest price in the range; with no rows, the string of Double.MinValue is
        /// returned.
        /// </summary>
        public string HighPrice(string time1, string time2)
        {
            double price = Double.MinValue;
            List<string> prices = RecoverPastRt("agreements.csv", "price", Int32.Parse(time1), Int32.Parse(time2));

            for (int i = 0; i < prices.Count; i++)
            {
                double p = Double.Parse(prices[i]);
                if (price < p) price = p;
            }
            return price.ToString();
        }

        /// <summary>
        /// Reads one column of a semicolon-separated file that has a header row, keeping the values
        /// whose time lies in [time1, time2], both ends included.
        /// </summary>
        protected List<string> RecoverPastRt(string table, string column, int time1, int time2)
        {
            // The table must be a bare file name. Empty names, ".", "..", and names with any
            // character invalid in a file name, such as a path separator, are refused.
            if (string.IsNullOrEmpty(table) || table == "." || table == ".." || table.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) >= 0)
                throw new Exception("Table " + table + " not found");

            // The path is the folder string followed directly by the table name, so TracPastFolder
            // supplies any trailing separator.
            using (CsvReader csv = new CsvReader(new System.IO.StreamReader(TracPastFolder+table), true, ';'))
            {
                List<string> info = new List<string>();

                string[] headers = csv.GetFieldHeaders();

                int idxTime = -1;
                int idxInfo = -1;

                // Finds the requested column and the "time" column in one pass, stopping once both
                // are found. Asking for column "time" itself matches only the first branch, so
                // idxTime stays -1 and the lookup throws.
                for (int i = 0; i < headers.Length; i++)
                {
                    if (headers[i].CompareTo(column) == 0)
                    {
                        idxInfo = i;
                        if (idxTime != -1) break;
                    }
                    else if (headers[i].CompareTo("time") == 0)
                    {
                        idxTime = i;
                        if (idxInfo != -1) break;
                    }
                }

                if (idxInfo == -1)
                    throw new Exception("Column " + column + " not found in table" + table);
                if (idxTime == -1)
                    throw new Exception("Column time not found in table" + table);

                // Rows are read in file order, and reading stops at the first row whose time is
                // above time2, so no row after it is read. A time that is not a number throws.
                while (csv.ReadNextRecord())
                {
                    int t = Int32.Parse(csv[idxTime]);
                    if (t >= time1 && t <= time2)
                    {
                        info.Add(csv[idxInfo]);
                    }
                    else if (t > time2)
                    {
                        break;
                    }
                }
                return info;
            }
        }
    }
}
