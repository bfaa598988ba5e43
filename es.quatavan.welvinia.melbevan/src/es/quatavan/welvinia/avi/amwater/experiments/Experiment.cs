/*
 * Generates the input files for one simulated market experiment with sellers and buyers, from its
 * numeric settings. Each constructor derives a file-name stem from the settings and builds four
 * paths under experimentPath: an agent-launcher XML, a CSV summary, a configuration XML and an XML
 * log. The later constructors chain to earlier ones and then overwrite those paths. generate()
 * loads an XML template and appends a market facilitator, a basin authority and numbered seller
 * and buyer agents, whose prices are drawn from normal distributions or, for sellers, copied from
 * a service string. It then writes the launcher file and copies a configuration template with its
 * placeholders replaced by the log and launcher paths.
 */
namespace es.quatavan.welvinia.avi.amwater.experiments
{
	/// <summary>
	/// Holds the settings of one experiment; a constructor sets every field and generate() reads
	/// them to write the files.
	/// </summary>
	public class Experiment:java.lang.Object
	{
		public const string XML_DECLARATION = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>";

		/// <summary>
		/// Parser used by loadTemplate; it is created in the first constructor, which every other
		/// constructor reaches by chaining.
		/// </summary>
		protected internal org.jdom.input.SAXBuilder builder;
		/// <summary>
		/// Writes the launcher document pretty-printed, with the encoding in its declaration set to
		/// UTF-8 in the first constructor.
		/// </summary>
		protected internal org.jdom.output.XMLOutputter outputter;
		private java.lang.Integer numberSellers;
		private java.lang.Double priceSellersMean;
		private java.lang.Double priceSellersDeviation;
		/// <summary>
		/// Null unless the service constructor ran; when it is non-null, generate() gives every
		/// seller this string as price instead of a Gaussian draw.
		/// </summary>
		private System.String priceSellersService;
		private java.lang.Integer sellersQuantity;
		private java.lang.Integer numberBuyers;
		private java.lang.Double priceBuyersMean;
		private java.lang.Double priceBuyersDeviation;
		private java.lang.Integer buyersQuantity;
		private java.lang.Double increment;
		private System.String launcherFile;
		private System.String summaryFile;
		private System.String configurationFile;
		/// <summary>
		/// Paths are built by plain string concatenation, so experimentPath must end with a
		/// separator for the files to land inside that directory.
		/// </summary>
		private System.String experimentPath;
		private System.String logFile;
		private bool assistance;
		/// <summary>
		/// Empty means buyers get no bidestimation parameter; any other value is passed unchanged
		/// to every buyer.
		/// </summary>
		private string buyersBidEstimation;
		
		public Experiment(java.lang.Integer numberSellers, java.lang.Double priceSellersMean, java.lang.Double priceSellersDeviation, java.lang.Integer sellersQuantity, java.lang.Integer numberBuyers, java.lang.Double priceBuyersMean, java.lang.Double priceBuyersDeviation, java.lang.Integer buyersQuantity, java.lang.Double increment, string experimentPath)
		{
			// Joins the settings with underscores into a name stem; for example 3, 10.5, 2.0, 100,
			// 5, 12.0, 1.5, 50, 0.5 gives 3_10.5_2.0_100_5_12.0_1.5_50_0.5.
			System.String experimentName = new java.lang.StringBuilder().
				append(numberSellers.toString()).
				append("_").
				append(priceSellersMean.toString()).
				append("_").
				append(priceSellersDeviation.toString()).
				append("_").
				append(sellersQuantity.toString()).
				append("_").
				append(numberBuyers.toString()).
				append("_").
				append(priceBuyersMean.toString()).
				append("_").
				append(priceBuyersDeviation.toString()).
				append("_").
				append(buyersQuantity.toString()).
				append("_").
				append(increment.toString()).toString();
			// Dots become dashes so that the stem adds no dots before the file extension; the
			// example becomes 3_10-5_2-0_100_5_12-0_1-5_50_0-5. Only the stem changes, not
			// experimentPath.
			experimentName = experimentName.Replace(".", "-");
			this.numberSellers = numberSellers;
			this.priceSellersMean = priceSellersMean;
			this.priceSellersDeviation = priceSellersDeviation;
			// Null selects Gaussian seller prices in generate().
			this.priceSellersService = null;
			this.sellersQuantity = sellersQuantity;
			this.numberBuyers = numberBuyers;
			this.priceBuyersMean = priceBuyersMean;
			this.priceBuyersDeviation = priceBuyersDeviation;
			this.buyersQuantity = buyersQuantity;
			this.increment = increment;
			this.experimentPath = experimentPath;
			// If experimentPath lacks a trailing separator, the prefix is joined onto the last
			// directory name instead.
			this.launcherFile = new java.lang.StringBuilder().append(this.experimentPath).append("aLauncherConfig_").append(experimentName).append(".xml").toString();
			this.summaryFile = new java.lang.StringBuilder().append(this.experimentPath).append("summary_").append(experimentName).append(".csv").toString();
			this.configurationFile = new java.lang.StringBuilder().append(this.experimentPath).append("AMELIVIConfiguration_").append(experimentName).append(".xml").toString();
			this.logFile = new java.lang.StringBuilder().append(this.experimentPath).append("xmlLogging_").append(experimentName).append(".xml").toString();
			this.builder = new org.jdom.input.SAXBuilder();
			this.outputter = new org.jdom.output.XMLOutputter(org.jdom.output.Format.getPrettyFormat());
			this.outputter.getFormat().setEncoding("UTF-8");
			// Defaults that the chaining constructors may overwrite afterwards.
			this.assistance = false;
			this.buyersBidEstimation = "";
		}
		
		/// <summary> Creates a new instance of Experiment</summary>
		public Experiment(java.lang.Integer numberSellers, java.lang.Double priceSellersMean, java.lang.Double priceSellersDeviation, java.lang.Integer sellersQuantity, java.lang.Integer numberBuyers, java.lang.Double priceBuyersMean, java.lang.Double priceBuyersDeviation, java.lang.Integer buyersQuantity, java.lang.Double increment, string experimentPath, bool assistance):this(numberSellers, priceSellersMean, priceSellersDeviation, sellersQuantity, numberBuyers, priceBuyersMean, priceBuyersDeviation, buyersQuantity, increment, experimentPath)
		{
			// The chained constructor has already set every field; this rebuilds the same stem so
			// that the launcher and configuration paths can follow the assistance flag.
			System.String experimentName = new java.lang.StringBuilder().
				append(numberSellers.toString()).
				append("_").
				append(priceSellersMean.toString()).
				append("_").
				append(priceSellersDeviation.toString()).
				append("_").
				append(sellersQuantity.toString()).
				append("_").
				append(numberBuyers.toString()).
				append("_").
				append(priceBuyersMean.toString()).
				append("_").
				append(priceBuyersDeviation.toString()).
				append("_").
				append(buyersQuantity.toString()).
				append("_").
				append(increment.toString()).toString();
			experimentName = experimentName.Replace(".", "-");
			this.summaryFile = new java.lang.StringBuilder().append(this.experimentPath).append("summary_").append(experimentName).append(".csv").toString();
			// With assistance, both names take the AVI variants; without it, they match what the
			// base constructor built.
			if (assistance)
			{
				this.launcherFile = new java.lang.StringBuilder().append(this.experimentPath).append("aLauncherAVIConfig_").append(experimentName).append(".xml").toString();
				this.configurationFile = new java.lang.StringBuilder().append(this.experimentPath).append("AMELIAVIConfiguration_").append(experimentName).append(".xml").toString();
			}
			else
			{
				this.launcherFile = new java.lang.StringBuilder().append(this.experimentPath).append("aLauncherConfig_").append(experimentName).append(".xml").toString();
				this.configurationFile = new java.lang.StringBuilder().append(this.experimentPath).append("AMELIVIConfiguration_").append(experimentName).append(".xml").toString();
			}
			this.logFile = new java.lang.StringBuilder().append(this.experimentPath).append("xmlLogging_").append(experimentName).append(".xml").toString();
			// The flag also selects the configuration template read in generate().
			this.assistance = assistance?true:false;
		}
		
		/// <summary>
		/// Parses the XML file at path. A missing file, a parse error or a read error is printed
		/// and turns into a null result, which generate() checks.
		/// </summary>
		private org.jdom.Document loadTemplate(string path)
		{
			try
			{
				java.io.FileReader file = new java.io.FileReader(path);
				org.jdom.Document doc = this.builder.build(file);
				return doc;
			}
			catch (java.io.FileNotFoundException fnfe)
			{
				fnfe.printStackTrace();
			}
			catch (org.jdom.JDOMException jdome)
			{
				jdome.printStackTrace();
			}
			catch (java.io.IOException ioe)
			{
				ioe.printStackTrace();
			}
			return null;
		}
		
		/// <summary>
		/// Every value arrives as a string and becomes a parameter element, in the order summary,
		/// trac, registers, quorumbuyers, increment.
		/// </summary>
		private org.jdom.Element createMarketFacilitator(System.String name, System.String registers, System.String quorumbuyers, System.String increment, System.String summ, System.String trac)
		{
			org.jdom.Element mrktfacilitagent = createAgent("mrktfacilitagent", name, "MrktFacilit");
			org.jdom.Element parameters = new org.jdom.Element("parameters");
			parameters.addContent(createParameter("summary", summ));
			parameters.addContent(createParameter("trac", trac));
			parameters.addContent(createParameter("registers", registers));
			parameters.addContent(createParameter("quorumbuyers", quorumbuyers));
			parameters.addContent(createParameter("increment", increment));
			mrktfacilitagent.addContent(parameters);
			return mrktfacilitagent;
		}
		
		/// <summary>
		/// The resulting agent has only name and role and no parameters element.
		/// </summary>
		private org.jdom.Element createBasinAuthority(string name)
		{
			org.jdom.Element basinauthagent = createAgent("basinauthagent", name, "BasinAuth");
			return basinauthagent;
		}
		
		/// <summary>
		/// Seller agent carrying id, area, quantity and price parameters, all as text.
		/// </summary>
		private org.jdom.Element createSeller(System.String name, System.String id, System.String area, System.String quantity, System.String price)
		{
			org.jdom.Element selleragent = createAgent("selleragent", name, "Seller");
			org.jdom.Element parameters = new org.jdom.Element("parameters");
			parameters.addContent(createParameter("id", id));
			parameters.addContent(createParameter("area", area));
			parameters.addContent(createParameter("quantity", quantity));
			parameters.addContent(createParameter("price", price));
			selleragent.addContent(parameters);
			return selleragent;
		}
		
		/// <summary>
		/// Used when a bid estimation is set; the four-argument overload below builds the same
		/// element without the bidestimation parameter.
		/// </summary>
		private org.jdom.Element createBuyer(System.String name, System.String quantity, System.String price, System.String summary, string bidestimation)
		{
			org.jdom.Element buyeragent = createAgent("buyeragent", name, "Buyer");
			org.jdom.Element parameters = new org.jdom.Element("parameters");
			parameters.addContent(createParameter("quantity", quantity));
			parameters.addContent(createParameter("price", price));
			parameters.addContent(createParameter("summary", summary));
			parameters.addContent(createParameter("bidestimation", bidestimation));
			buyeragent.addContent(parameters);
			return buyeragent;
		}
		
		private org.jdom.Element createBuyer(string name, string quantity, string price, string summary)
		{
			org.jdom.Element buyeragent = this.createAgent("buyeragent", name, "Buyer");
			org.jdom.Element parameters = new org.jdom.Element("parameters");
			parameters.addContent(createParameter("quantity", quantity));
			parameters.addContent(createParameter("price", price));
			parameters.addContent(createParameter("summary", summary));
			buyeragent.addContent(parameters);
			return buyeragent;
		}
		
		/// <summary>
		/// Produces
		/// &lt;agenttype&gt;&lt;name&gt;name&lt;/name&gt;&lt;role&gt;role&lt;/role&gt;&lt;/agenttype&gt;;
		/// callers append a parameters element after these two children.
		/// </summary>
		private org.jdom.Element createAgent(System.String agenttype, System.String name, System.String role)
		{
			org.jdom.Element agent = new org.jdom.Element(agenttype);
			org.jdom.Element elementName = new org.jdom.Element("name");
			elementName.setText(name);
			org.jdom.Element elementRole = new org.jdom.Element("role");
			elementRole.setText(role);
			agent.addContent(elementName);
			agent.addContent(elementRole);
			return agent;
		}
		
		private org.jdom.Element createParameter(string key, string value)
		{
			org.jdom.Element parameter = new org.jdom.Element("parameter");
			org.jdom.Element k = new org.jdom.Element("key");
			k.setText(key);
			org.jdom.Element v = new org.jdom.Element("value");
			v.setText(value);
			parameter.addContent(k);
			parameter.addContent(v);
			return parameter;
		}
		
		/// <summary>
		/// Item 0 of the list becomes the type child, and each later item i becomes a child named
		/// parameter plus i. For example, [A, B, C] gives type A, parameter1 B, parameter2 C. Each
		/// item is cast to string, and an empty list fails at get(0).
		/// </summary>
		private org.jdom.Element createService(java.util.List parameterList)
		{
			org.jdom.Element service = new org.jdom.Element("service");
			org.jdom.Element type = new org.jdom.Element("type");
			type.setText((string) parameterList.get(0));
			service.addContent(type);
			for (int i = 1; 
				i < parameterList.size(); 
				i++)
			{
				org.jdom.Element param = new org.jdom.Element(new java.lang.StringBuilder().append("parameter").append(i).toString());
				param.setText((string) parameterList.get(i));
				service.addContent(param);
			}
			
			return service;
		}
		
		/// <summary>
		/// Reads the service child's attributes, not its child elements. The type attribute comes
		/// first, then parameter1, parameter2 and so on, and the first missing number ends the
		/// list, so a gap drops every later parameter. The method throws if there is no service
		/// child.
		/// </summary>
		private java.util.List extractService(org.jdom.Element service)
		{
			java.util.ArrayList serviceParameters = new java.util.ArrayList();
			org.jdom.Element serviceElement = service.getChild("service");
			System.String type = serviceElement.getAttributeValue("type");
			serviceParameters.add(type);
			int i = 1;
			System.String param = serviceElement.getAttributeValue(new java.lang.StringBuilder().append("parameter").append(i).toString());
			while (param != null)
			{
				serviceParameters.add(param);
				i++;
				param = serviceElement.getAttributeValue(new java.lang.StringBuilder().append("parameter").append(i).toString());
			}
			return serviceParameters;
		}
		
		/// <summary> Creates a new instance of Experiment with a service as price</summary>
		public Experiment(java.lang.Integer numberSellers, string priceSellersService, java.lang.Integer sellersQuantity, java.lang.Integer numberBuyers, java.lang.Double priceBuyersMean, java.lang.Double priceBuyersDeviation, java.lang.Integer buyersQuantity, java.lang.Double increment, string experimentPath):this(numberSellers, java.lang.Double.valueOf(-1.0), java.lang.Double.valueOf(-1.0), sellersQuantity, numberBuyers, priceBuyersMean, priceBuyersDeviation, buyersQuantity, increment, experimentPath, true)
		{
			// Runs after the chained constructor, which built the names with -1.0 as mean and
			// deviation; this rebuilds the stem with the service string in their place.
			System.String experimentName = new java.lang.StringBuilder().
				append(numberSellers.toString()).
				append("_").
				append(priceSellersService).
				append("_").
				append(sellersQuantity.toString()).
				append("_").
				append(numberBuyers.toString()).
				append("_").
				append(priceBuyersMean.toString()).
				append("_").
				append(priceBuyersDeviation.toString()).
				append("_").
				append(buyersQuantity.toString()).
				append("_").
				append(increment.toString()).toString();
			// Dots inside the service string become dashes in the stem as well.
			experimentName = experimentName.Replace(".", "-");
			this.launcherFile = new java.lang.StringBuilder().append(this.experimentPath).append("aLauncherAVIConfig_").append(experimentName).append(".xml").toString();
			this.summaryFile = new java.lang.StringBuilder().append(this.experimentPath).append("summary_").append(experimentName).append(".csv").toString();
			// assistance is already true from the chained call, so the AVI configuration name is
			// the one chosen.
			if (this.assistance)
				this.configurationFile = new java.lang.StringBuilder().append(this.experimentPath).append("AMELIAVIConfiguration_").append(experimentName).append(".xml").toString();
			else
				this.configurationFile = new java.lang.StringBuilder().append(this.experimentPath).append("AMELIVIConfiguration_").append(experimentName).append(".xml").toString();
			this.logFile = new java.lang.StringBuilder().append(this.experimentPath).append("xmlLogging_").append(experimentName).append(".xml").toString();
			
			// Nulling mean and deviation and storing the service string switches generate() to
			// copy the service string as every seller's price.
			this.priceSellersMean = null;
			this.priceSellersDeviation = null;
			this.priceSellersService = priceSellersService;
			this.assistance = true;
		}
		
		/// <summary> Creates a new instance of Experiment with a bid estimation
		/// for every buyer
		/// </summary>
		public Experiment(java.lang.Integer numberSellers, java.lang.Double priceSellersMean, java.lang.Double priceSellersDeviation, java.lang.Integer sellersQuantity, java.lang.Integer numberBuyers, java.lang.Double priceBuyersMean, java.lang.Double priceBuyersDeviation, java.lang.Integer buyersQuantity, string buyersBidEstimation, java.lang.Double increment, string experimentPath):this(numberSellers, priceSellersMean, priceSellersDeviation, sellersQuantity, numberBuyers, priceBuyersMean, priceBuyersDeviation, buyersQuantity, increment, experimentPath, true)
		{
			// Same stem as the base constructor with the bid estimation inserted before the
			// increment. The chained call passed assistance as true, so the AVI file prefixes are
			// used.
			System.String experimentName = new java.lang.StringBuilder().
				append(numberSellers.toString()).
				append("_").
				append(priceSellersMean.toString()).
				append("_").
				append(priceSellersDeviation.toString()).
				append("_").
				append(sellersQuantity.toString()).
				append("_").
				append(numberBuyers.toString()).
				append("_").
				append(priceBuyersMean.toString()).
				append("_").
				append(priceBuyersDeviation.toString()).
				append("_").
				append(buyersQuantity.toString()).
				append("_").
				append(buyersBidEstimation).
				append("_").
				append(increment.toString()).toString();
			experimentName = experimentName.Replace(".", "-");
			this.summaryFile = new java.lang.StringBuilder().append(this.experimentPath).append("summary_").append(experimentName).append(".csv").toString();
			this.launcherFile = new java.lang.StringBuilder().append(this.experimentPath).append("aLauncherAVIConfig_").append(experimentName).append(".xml").toString();
			this.configurationFile = new java.lang.StringBuilder().append(this.experimentPath).append("AMELIAVIConfiguration_").append(experimentName).append(".xml").toString();
			this.logFile = new java.lang.StringBuilder().append(this.experimentPath).append("xmlLogging_").append(experimentName).append(".xml").toString();
			// A non-empty value here makes generate() add the bidestimation parameter to every
			// buyer.
			this.buyersBidEstimation = buyersBidEstimation;
		}
		
		/// <summary>
		/// Returns true only when both the launcher and the configuration file were written. A
		/// false result from the configuration step can leave the launcher file on disk without its
		/// configuration.
		/// </summary>
		public virtual bool generate()
		{
			java.io.File experimentDirectory = new java.io.File(this.experimentPath);
			// mkdir creates only the last directory level, so the parent must already exist. Its
			// result is not checked, so a failure shows up later, when a file is written.
			if (!experimentDirectory.exists()) {
				experimentDirectory.mkdir();
			}
			// Progress output; after the service constructor, mean and deviation print as null.
			System.Console.Out.WriteLine(new java.lang.StringBuilder().
				append("Generating experiment:\n").
				append(this.numberSellers).
				append("\t").
				append(this.priceSellersMean).
				append("\t").
				append(this.priceSellersDeviation).
				append("\t").
				append(this.sellersQuantity).
				append("\t").
				append(this.numberBuyers).
				append("\t").
				append(this.priceBuyersMean).
				append("\t").
				append(this.priceBuyersDeviation).
				append("\t").
				append(this.buyersQuantity).
				append("\t").
				append(this.launcherFile).
				append("\t").
				append(this.summaryFile).
				append("\t").
				append(this.configurationFile).toString());
			// The template path is relative to the working directory. loadTemplate yields null on
			// failure, and then no experiment is generated.
			org.jdom.Document launcherConfiguration = this.loadTemplate("templates//basicConfig.xml");
			if (launcherConfiguration == null)
			{
				return false;
			}
			org.jdom.Element root = launcherConfiguration.getRootElement();
			// The template must contain federation, amwater-ei and agents under its root; getChild
			// returns null for a missing child, and the next call in the chain then throws.
			org.jdom.Element agents = root.getChild("federation").getChild("amwater-ei").getChild("agents");
			// Unseeded, so each run draws different prices.
			java.util.Random generator = new java.util.Random();
			// At most two decimal places with trailing zeros dropped, for example 11.0 gives 11
			// and 12.3456 gives 12.35. The separator is forced to '.' so that a locale using
			// commas cannot change the output.
			java.text.DecimalFormat df = new java.text.DecimalFormat("##.##");
			java.text.DecimalFormatSymbols symbols = df.getDecimalFormatSymbols();
			symbols.setDecimalSeparator('.');
			df.setDecimalFormatSymbols(symbols);
			
			// Receives the seller count as registers, the buyer count as quorumbuyers and
			// experimentPath as trac. It is added first, then the basin authority, sellers and
			// buyers, and the agents list keeps that order.
			org.jdom.Element mrktfacilitagent = this.createMarketFacilitator("MrktFacilit_Bot", this.numberSellers.toString(), this.numberBuyers.toString(), this.increment.toString(), this.summaryFile, this.experimentPath);
			agents.addContent(mrktfacilitagent);
			
			org.jdom.Element basinauthagent = this.createBasinAuthority("BasinAuth_Bot");
			agents.addContent(basinauthagent);
			
			// Sellers are numbered from 1; a count of zero or less adds none.
			for (java.lang.Integer i = new java.lang.Integer(1); 
				i.intValue() <= this.numberSellers.intValue(); 
				i = new java.lang.Integer(i.intValue() + 1))
			{
				string stringValue;
				if (this.priceSellersService == null)
				{
					// Price is deviation times a standard normal draw plus mean. For example, mean
					// 10, deviation 2 and draw 0.5 give 11.0, formatted as 11. Nothing bounds the
					// draw, so a wide deviation can yield negative prices.
					java.lang.Double doubleValue = new java.lang.Double(this.priceSellersDeviation.doubleValue() * generator.nextGaussian() + this.priceSellersMean.doubleValue());
					stringValue = df.format(doubleValue);
				}
				else
				{
					// In service mode, the whole service string is used as the price.
					stringValue = this.priceSellersService;
				}
				// Tab-separated trace line: name, id, area 1, quantity, price.
				string log = new java.lang.StringBuilder().append("Seller_Bot_").append(i.toString()).append("\t").append(i.toString()).append("\t1\t").append(this.sellersQuantity.toString()).append("\t").append(stringValue).toString();
				System.Console.Out.WriteLine(log);
				// Every seller is placed in area 1 and gets its loop number as id.
				org.jdom.Element selleragent = this.createSeller(new java.lang.StringBuilder().append("Seller_Bot_").append(i.toString()).toString(), i.toString(), "1", this.sellersQuantity.toString(), stringValue);
				agents.addContent(selleragent);
			}
			for (java.lang.Integer i = new java.lang.Integer(1); 
				i.intValue() <= this.numberBuyers.intValue(); 
				i = new java.lang.Integer(i.intValue() + 1))
			{
				// Same normal draw as for sellers, using the buyer mean and deviation.
				java.lang.Double doubleValue = new java.lang.Double(this.priceBuyersDeviation.doubleValue() * generator.nextGaussian() + this.priceBuyersMean.doubleValue());
				string stringValue = df.format(doubleValue);
				string log = new java.lang.StringBuilder().append("Buyer_Bot_").append(i.toString()).append("\t").append(i.toString()).append("\t1\t").append(this.buyersQuantity.toString()).append("\t").append(stringValue).toString();
				System.Console.Out.WriteLine(log);
				org.jdom.Element buyeragent;
				// A non-empty bid estimation adds a bidestimation parameter to every buyer; the
				// default empty string selects the overload without it.
				if (java.lang.String.instancehelper_compareTo(this.buyersBidEstimation, "") != 0)
				{
					buyeragent = this.createBuyer(new java.lang.StringBuilder().append("Buyer_Bot_").append(i.toString()).toString(), this.buyersQuantity.toString(), stringValue, this.summaryFile, this.buyersBidEstimation);
				}
				else
				{
					buyeragent = this.createBuyer(new java.lang.StringBuilder().append("Buyer_Bot_").append(i.toString()).toString(), this.buyersQuantity.toString(), stringValue, this.summaryFile);
				}
				agents.addContent(buyeragent);
			}
			try
			{
				// The launcher is written before the configuration, whose placeholder is replaced
				// with this path.
				outputter.output(launcherConfiguration, new java.io.FileWriter(this.launcherFile));
			}
			catch (java.io.IOException e)
			{
				e.printStackTrace();
				return false;
			}
			java.io.FileReader file = null;
			java.io.FileWriter output = null;
			try
			{
				java.io.File templateFile;
				// The assistance flag selects which configuration template is copied; both paths
				// are relative to the working directory.
				if (this.assistance)
					templateFile = new java.io.File("templates//AMELIConfigurationAssistance.xml");
				else
					templateFile = new java.io.File("templates//AMELIConfiguration.xml");
				file = new java.io.FileReader(templateFile);
				output = new java.io.FileWriter(this.configurationFile);
				java.io.BufferedReader reader = new java.io.BufferedReader(file);
				java.io.PrintWriter writer = new java.io.PrintWriter(output);
				System.String line;
				// Copies the template line by line, replacing every FILE_FOR_LOGGING and
				// FILE_AGENT_LAUNCHER with this experiment's log and launcher paths; other text
				// passes through unchanged.
				while ((line = reader.readLine()) != null)
				{
					line = line.Replace("FILE_FOR_LOGGING", this.logFile);
					line = line.Replace("FILE_AGENT_LAUNCHER", this.launcherFile);
					writer.println(line);
				}
			}
			catch (System.Exception exc)
			{
				// Any failure here, including a missing template, is printed and reported as
				// false.
				java.lang.Throwable.instancehelper_printStackTrace(exc);
				return false;
			}
			finally
			{
				try
				{
					// Runs on both success and failure; closing output flushes the written lines
					// to the configuration file.
					if (file != null)
					{
						file.close();
					}
					if (output != null)
					{
						output.close();
					}
				}
				catch (System.Exception exc)
				{
					java.lang.Throwable.instancehelper_printStackTrace(exc);
				}
			}
			System.Console.Out.WriteLine("Experiment generated ok!");
			return true;
		}
		
		/// <summary>
		/// Returns [name, role] read from attributes of the given element; a missing attribute
		/// leaves null in its slot.
		/// </summary>
		private java.util.List extractAgent(org.jdom.Element agent)
		{
			java.util.ArrayList agentParameters = new java.util.ArrayList();
			System.String name = agent.getAttributeValue("name");
			System.String role = agent.getAttributeValue("role");
			agentParameters.add(name);
			agentParameters.add(role);
			return agentParameters;
		}
		
		/// <summary>
		/// Returns [key, value] read as attributes of the element's parameter child; throws if
		/// there is no such child.
		/// </summary>
		private java.util.List extractParameter(org.jdom.Element parameter)
		{
			java.util.ArrayList agentParameters = new java.util.ArrayList();
			System.String key = parameter.getChild("parameter").getAttributeValue("key");
			System.String value = parameter.getChild("parameter").getAttributeValue("value");
			agentParameters.add(key);
			agentParameters.add(value);
			return agentParameters;
		}
		
		/// <summary>
		/// Produces
		/// &lt;serviceparameter&gt;&lt;key&gt;key&lt;/key&gt;&lt;value&gt;service&lt;/value&gt;&lt;/serviceparameter&gt;,
		/// with the service element built by createService from the list.
		/// </summary>
		private org.jdom.Element createServiceParameter(System.String key, java.util.List parameterList)
		{
			org.jdom.Element parameter = new org.jdom.Element("serviceparameter");
			org.jdom.Element k = new org.jdom.Element("key");
			k.setText(key);
			parameter.addContent(k);
			org.jdom.Element v = new org.jdom.Element("value");
			v.addContent(createService(parameterList));
			parameter.addContent(v);
			return parameter;
		}
		
		/// <summary>
		/// Returns the key followed by extractService's list, e.g. [key, type, parameter1, …]. The
		/// key is an attribute of the serviceparameter child, and its value child is passed on, so
		/// extractService looks for a service element inside that value.
		/// </summary>
		private java.util.List extractServiceParameter(org.jdom.Element parameter)
		{
			java.util.ArrayList agentParameters = new java.util.ArrayList();
			System.String key = parameter.getChild("serviceparameter").getAttributeValue("key");
			org.jdom.Element val = parameter.getChild("serviceparameter").getChild("value");
			agentParameters.add(key);
			agentParameters.addAll(extractService(val));
			return agentParameters;
		}
	}
}
