/*
 * Acts as a price-advice agent: it joins the Assistance eInstitution in the PA role and answers
 * queries from semicolon-separated CSV trace files of agreements. Two static trace folders are
 * shared by every instance: the historical one feeds createPredictorPrice, which fits one shared
 * linear regression, and the current one is read at query time. Estimation combines the current
 * total sold quantity and last price with that model to advise "win" or "loose" on a bid. infoRt
 * returns a weighted, lowest or highest price, or raw column values, over an inclusive time range.
 * createPredictorPrice must run before Estimation reaches the model.
 */
using System;
using es.quatavan.welvinia.avi.assistance.tools;
using java.io;
using java.lang;
using java.util;
using org.apache.log4j;

namespace es.quatavan.welvinia.avi.assistance.pa
{
	
	using AgentInstanceConfiguration = es.quatavan.welvinia.melbevan.abuilder.AgentInstanceConfiguration;
	using FederationHelper = es.quatavan.welvinia.melbevan.ameli.FederationHelper;
	using EIAgent = es.quatavan.welvinia.melbevan.abuilder.layers.performance.EIAgent;
	
	
	public class PAAgent:EIAgent
	{
		/// <summary>
		/// Parameter map passed in by the caller; the constructor stores this reference.
		/// </summary>
		protected internal HashMap _parameters;
		protected internal Logger logger;
		/// <summary>
		/// Both folders are prefixed directly to file names with no separator added, so a non-empty
		/// value needs its own trailing separator.
		/// </summary>
		private static string traceFolder;
		private static string currentTraceFolder;
		private long idAssistance;
		private PACommProtocolScenePerf communicationPerformance;
		/// <summary>
		/// Shared by all instances and null until createPredictorPrice runs; predictPrice and
		/// Estimation read it.
		/// </summary>
		public static MultipleLinearRegression pricePredictor;
		
		public override void  init()
		{
			// Enters the federation before asking for the eInstitution, since entry depends on it.
			enter();
			
			PAPsAssistanceTask task = new PAPsAssistanceTask();
			if (!enterEInstitution("Assistance", "PA", task))
			{
				// Uses a logger named after the runtime type, so subclasses log under their own
				// name.
				Logger logger = Logger.getLogger(GetType().FullName);
				if (logger.isEnabledFor(Level.FATAL))
				{
					logger.fatal(new StringBuilder("The PA with the name '").append(getName()).append("' could not enter in the eInstitution Assistance.").ToString());
				}
			}
		}
		
		public virtual long getIdAssistance()
		{
			return idAssistance;
		}
		
		public virtual void  setIdAssistance(long idAssistance)
		{
			this.idAssistance = idAssistance;
		}
		
		public virtual PACommProtocolScenePerf getCommunicationPerformance()
		{
			return communicationPerformance;
		}
		
		public virtual void  setCommunicationPerformance(PACommProtocolScenePerf communicationPerformance)
		{
			this.communicationPerformance = communicationPerformance;
		}
		
		public static string getTraceFolder()
		{
			return traceFolder;
		}
		
		public static void  setTraceFolder(string traceFolder)
		{
			PAAgent.traceFolder = traceFolder;
		}
		
		public static string getCurrentTraceFolder()
		{
			return currentTraceFolder;
		}
		
		public static void  setCurrentTraceFolder(string currentTraceFolder)
		{
			PAAgent.currentTraceFolder = currentTraceFolder;
		}
		
		public PAAgent(string name, FederationHelper helper, HashMap parameters):this(new AgentInstanceConfiguration(name), helper, parameters)
		{
		}
		
		protected internal PAAgent(AgentInstanceConfiguration aic, FederationHelper helper, HashMap parameters) : base(aic, helper)
		{
			_parameters = new HashMap();
			// Starts at zero until setIdAssistance assigns an id.
			idAssistance = 0L;
			
			this._parameters = parameters;
			this.logger = Logger.getLogger(GetType().FullName);
		}
		
		private static MultipleLinearRegression createPredictor()
		{
			ArrayList columns = new ArrayList();
			columns.add("price");
			columns.add("quantity");
			columns.add("idround");
			columns.add("iditeration");
			
			// Tuples come back in the order of columns, so fields 0..3 are price, quantity,
			// idround and iditeration, from times 1 to 81 inclusive.
			List rt_values = recoverRtValues(traceFolder + "agreements.csv", columns, 1, 81);
			
			// The model has at most 80 samples, each with an intercept term plus two features;
			// rows not filled stay all zero.
			int n = 80;
			int d = 3;
			
			double[][] x = new double[n][];
			for (int i = 0; i < n; i++)
				x[i] = new double[d];
			double[] y = new double[n];
			
			// Never reset, so each sample carries the running total sold since the start of the
			// trace, not per group.
			double soldQuantity = 0;
			
			int k = 0;
			for (int i = 0; i < rt_values.size() - 1 && k < n; k++, i++)
			{
				string[] tuple = ((string) rt_values.get(i)).Split(';');
				string[] tupleNext = ((string) rt_values.get(i + 1)).Split(';');
				
				soldQuantity += java.lang.Double.parseDouble(tuple[1]);
				
				// Folds consecutive rows with the same idround and iditeration into one group; the
				// i < size-2 guard keeps i+1 in range. Example: rows (r1,i1),(r1,i1),(r1,i2) make
				// one sample from the first two, whose target is the price of the third.
				while (tuple[2].CompareTo(tupleNext[2]) == 0 && tuple[3].CompareTo(tupleNext[3]) == 0 && i < rt_values.size() - 2)
				{
					i++;
					tuple = ((string) rt_values.get(i)).Split(';');
					tupleNext = ((string) rt_values.get(i + 1)).Split(';');
					soldQuantity += java.lang.Double.parseDouble(tuple[1]);
				}
				
				x[k][0] = 1;
				x[k][1] = soldQuantity;
				
				// The feature is the last price in the group; commas become dots so a decimal
				// comma parses.
				x[k][2] = java.lang.Double.parseDouble(tuple[0].Replace(',', '.'));
				
				// The target is the price of the row after the group, so each sample predicts the
				// next price.
				y[k] = java.lang.Double.parseDouble(tupleNext[0].Replace(',', '.'));
			}
			
			MultipleLinearRegression mlr = new MultipleLinearRegression(x, y);
			return mlr;
		}
		
		protected internal virtual bool  exitFederation(string eInstitution)
		{
			// The result of exit() is both printed and returned.
			bool description = exit();
			System.Console.Out.WriteLine(new StringBuilder().append(getName()).append(" exited: ").append(description).ToString());
			return description;
		}
		
		/// <summary>
		/// Takes a full path, not a folder. Returns null if the file is empty, has no "time" column
		/// or cannot be found; otherwise it returns the rows with time1 &lt;= time &lt;= time2,
		/// each as the requested fields joined with a trailing ';'.
		/// </summary>
		public static List recoverRtValues(string tableFolder, List columns, int time1, int time2)
		{
			ArrayList rt_values = null;
			BufferedReader csvFile = null;
			try
			{
				csvFile = new BufferedReader(new FileReader(tableFolder));
				
				string line;
				if ((line = csvFile.readLine()) == null)
				{
					return null;
				}
				
				string[] columnNames = line.Split(';');
				
				// A requested column missing from the header keeps index 0, so the first field is
				// read in its place.
				int[] columnsIndex = new int[columns.size()];
				
				int timeColumn = - 1;							
				for (int i = 0; i < columnNames.Length; i++)
				{
					for (int j = 0; j < columns.size(); j++)
					{
						if (columnNames[i].CompareTo((string) columns.get(j)) == 0)
						{
							columnsIndex[j] = i;
							continue;
						}
						else if (columnNames[i].CompareTo("time") == 0)
						{
							timeColumn = i;
							continue;
						}
					}
				}
				
				if (timeColumn == - 1)
				{
					return null;
				}
				rt_values = new ArrayList();
				while ((line = csvFile.readLine()) != null)
				{
					string[] tuple = line.Split(';');
					int time = Integer.parseInt(tuple[timeColumn]);
					if (time >= time1 && time <= time2)
					{
						string tupleAux = "";
						for (int i = 0; i < columnsIndex.Length; i++)
						{
							tupleAux += tuple[columnsIndex[i]] + ";";
						}
						rt_values.add(tupleAux);
					}
				}
			}
			catch (FileNotFoundException)
			{
				System.Console.Out.WriteLine(tableFolder + " Not Found.");
			}
			catch (IOException e)
			{
				e.printStackTrace();
			}
			finally
			{
				try
				{
					if (csvFile != null)
					{
						csvFile.close();
					}
				}
				catch (IOException e)
				{
					e.printStackTrace();
				}
			}
			return rt_values;
		}
		
		public virtual double predictPrice(double soldQuantity, double lastPrice)
		{
			// Linear model beta0 + beta1*sold + beta2*lastPrice. Example: betas 2, 0.1 and 0.9
			// with sold 10 and last price 20 give 2 + 1 + 18 = 21.
			double predictedPrice = pricePredictor.beta(0) + soldQuantity * pricePredictor.beta(1) + lastPrice * pricePredictor.beta(2);
			return predictedPrice;
		}
		
		public virtual double predictCurrentPrice()
		{
			double soldQuantity = 0;
			
			ArrayList columns = new ArrayList();
			columns.add("price");
			columns.add("quantity");
			
			// Reads the current trace over times 1 to 100; no data at all is signalled by -1.
			List rt_values = recoverRtValues(currentTraceFolder + "agreements.csv", columns, 1, 100);
			if (rt_values == null || rt_values.size() == 0)
			{
				return - 1;
			}
			for (int i = 0; i < rt_values.size(); i++)
			{
				string[] tuple = ((string) rt_values.get(i)).Split(';');
				soldQuantity += java.lang.Double.parseDouble(tuple[1]);
			}
			
			// The last row in file order supplies the last price.
			string[] lastTuple = ((string) rt_values.get(rt_values.size() - 1)).Split(';');
			double lastPrice = java.lang.Double.parseDouble(lastTuple[0].Replace(',', '.'));
			
			System.Console.Out.WriteLine(new StringBuilder("Sold Quantity: ").append(soldQuantity).append(" Last Price: ").append(lastPrice).ToString());
			double predictedPrice = predictPrice(soldQuantity, lastPrice);
			return predictedPrice;
		}
		
		public virtual string medPrice(string time1, string time2)
		{
			// Both lists come from the same file and the same time filter, so entry i of each
			// belongs to the same row.
			List @params = recoverRt("agreements.csv", "price", Integer.parseInt(time1), Integer.parseInt(time2));
			List quantitys = recoverRt("agreements.csv", "quantity", Integer.parseInt(time1), Integer.parseInt(time2));
			java.lang.Double num = java.lang.Double.valueOf(0.0);
			java.lang.Double den = java.lang.Double.valueOf(0.0);
			for (int i = 0; i < @params.size(); i++)
			{
				java.lang.Double price = new java.lang.Double(((string) @params.get(i)).Replace(',', '.'));
				java.lang.Double quantity = new java.lang.Double(((string) quantitys.get(i)).Replace(',', '.'));
				num = java.lang.Double.valueOf(num.doubleValue() + price.doubleValue() * quantity.doubleValue());
				den = java.lang.Double.valueOf(den.doubleValue() + quantity.doubleValue());
			}
			
			// Quantity-weighted mean price: sum(price*quantity) / sum(quantity).
			java.lang.Double result = java.lang.Double.valueOf(num.doubleValue() / den.doubleValue());
			
			//Pessimist prediction
			result = java.lang.Double.valueOf(result.doubleValue() - (result.doubleValue() * 10) / 100);
			
			return result.ToString();
		}
		
		public virtual string lowPrice(string time1, string time2)
		{
			// Starts at the largest double so any parsed price replaces it; with no rows that
			// value is returned.
			java.lang.Double result = java.lang.Double.valueOf(System.Double.MaxValue);
			List @params = recoverRt("agreements.csv", "price", Integer.parseInt(time1), Integer.parseInt(time2));
			for (int i = 0; i < @params.size(); i++)
			{
				java.lang.Double price = new java.lang.Double(((string) @params.get(i)).Replace(',', '.'));
				if (result.doubleValue() > price.doubleValue())
				{
					result = price;
				}
			}
			return result.ToString();
		}
		
		public virtual string highPrice(string time1, string time2)
		{
			java.lang.Double result = java.lang.Double.valueOf(java.lang.Double.MIN_VALUE);
			List @params = recoverRt("agreements.csv", "price", Integer.parseInt(time1), Integer.parseInt(time2));
			for (int i = 0; i < @params.size(); i++)
			{
				java.lang.Double price = new java.lang.Double(((string) @params.get(i)).Replace(',', '.'));
				if (result.doubleValue() < price.doubleValue())
				{
					result = price;
				}
			}
			return result.ToString();
		}
		
		/// <summary>
		/// Returns the one named column for rows in the inclusive time range, read from traceFolder
		/// plus table. A non-plain name, an empty file or a missing column or "time" header gives
		/// null; a missing file gives an empty list.
		/// </summary>
		public static List recoverRt(string table, string column, int time1, int time2)
		{
			ArrayList newrt_values = new ArrayList();
			BufferedReader csvFile = null;
			// Only a bare file name is accepted, so a table can't point outside traceFolder.
			if (!isPlainFileName(table))
			{
				return null;
			}
			//RECOVER rt_values		
			try
			{
				csvFile = new BufferedReader(new FileReader(traceFolder + table));
				
				string line;
				if ((line = csvFile.readLine()) == null)
				{
					return null;
				}
				
				string[] columnNames = line.Split(';');
				
				int columnIndex = - 1;
				int timeColumn = - 1;
				
				for (int i = 0; i < columnNames.Length; i++)
				{
					if (columnNames[i].CompareTo(column) == 0)
					{
						columnIndex = i;
						continue;
					}
					else if (columnNames[i].CompareTo("time") == 0)
					{
						timeColumn = i;
						continue;
					}
				}
				
				if (columnIndex == - 1 || timeColumn == - 1)
				{
					return null;
				}
				while ((line = csvFile.readLine()) != null)
				{
					string[] tuple = line.Split(';');
					
					int time = Integer.parseInt(tuple[timeColumn]);
					if (time >= time1 && time <= time2)
					{
						newrt_values.add(tuple[columnIndex]);
					}
				}
			}
			catch (FileNotFoundException)
			{
				System.Console.Out.WriteLine(traceFolder + table + " Not Found.");
			}
			catch (IOException e)
			{
				e.printStackTrace();
			}
			finally
			{
				try
				{
					if (csvFile != null)
					{
						csvFile.close();
					}
				}
				catch (IOException e)
				{
					e.printStackTrace();
				}
			}
			return newrt_values;
		}
		
		private static bool isPlainFileName(string name)
		{
			// Rejects empty names, "." and "..", and any name holding '/', '\\' or ':'.
			return name != null && name.Length > 0 && name != "." && name != ".." && name.IndexOfAny(new char[] { '/', '\\', ':' }) < 0;
		}
		
		public static void  createPredictorPrice()
		{
			pricePredictor = createPredictor();
		}
		
		public override void  exitedEInstitution(string eInstitution)
		{
			base.exitedEInstitution(eInstitution);
			try
			{
				// Waits twenty 100 ms steps, about 2 seconds in all, before leaving the
				// federation.
				for (int i = 0; i < 20; i++)
				{
					java.lang.Thread.sleep(100L);
				}
			}
			catch (InterruptedException e)
			{
				e.printStackTrace();
			}
			exitFederation(eInstitution);
		}

        public virtual List Estimation(List @params)
        {
            ArrayList tmp = new ArrayList();
            // Expects ["Bid", maxPrice]; any other advice type returns a one-element list with an
            // error text.
            if (((string)@params.get(0)).CompareTo("Bid") == 0)
            {//Bid(name, maxprice)
                double current = predictCurrentPrice();
                double maxPrice = java.lang.Double.parseDouble((string)@params.get(1));
                System.Console.Out.WriteLine(new StringBuilder("Advice for bid ").append(getName()).append(" current: ").append(current)
                        .append(" maxPrice:").append(maxPrice).ToString());
                // With no current agreements the bid is always advised to win, and the model is
                // not consulted.
                if (current == -1)
                {
                    tmp.add("win");
                }
                else if (current - pricePredictor.R2() < maxPrice)
                {
                    tmp.add("win");
                }
                else
                {
                    tmp.add("loose");
                }
            }
            else
            {
                tmp.add("ERROR: advice " + (string)@params.get(0) + " not yet implemented.");
            }

            return tmp;
        }
		
		public virtual List infoRt(string param, string time1, string time2)
		{
			List result = new ArrayList();
			// The three "Trans." keys return one computed price as a string; any other key is read
			// as "table.column".
			if (param.CompareTo("Trans.medPrice") == 0)
			{
				result.add(medPrice(time1, time2));
			}
			else if (param.CompareTo("Trans.lowPrice") == 0)
			{
				result.add(lowPrice(time1, time2));
			}
			else if (param.CompareTo("Trans.highPrice") == 0)
			{
				result.add(highPrice(time1, time2));
			}
			else
			{
				string[] tableAtrib = param.Split('.');
				// "Bids.price" reads column price from Bids.csv; without a dot, the index 1 lookup
				// fails.
				result = recoverRt(tableAtrib[0] + ".csv", tableAtrib[1], Integer.parseInt(time1), Integer.parseInt(time2));
			}
			return result;
		}
		static PAAgent()
		{
			// Empty by default, so file names are used as given until the setters run.
			traceFolder = "";
			currentTraceFolder = "";
		}
	}
}
