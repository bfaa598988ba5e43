/*
 * Collects the statistics of a market simulation run in static fields and writes them out as
 * semicolon-separated text. resetSummaries clears the counters and per-section row strings, and
 * printBuyerSummary adds to them. printSummaryToString then adds header rows and derived averages.
 * printSummaryToFile and printTracToFiles write that text to disk through printContentToFile. All
 * state is process-wide, so each run must be reset before it is collected, and only
 * printBuyerSummary takes a lock.
 */
using System;

using es.quatavan.welvinia.avi.amwater.buyer;

using java.io;
using java.text;

namespace es.quatavan.welvinia.avi.amwater.datalayer
{
public class Summary
{
  // SUMMARIES
  public static System.String buyersHeadTitles = "";
  /// <summary>
  /// Each section string holds rows that each begin with "\n", so writing it straight after its
  /// head title line gives a CSV block. The head titles stay empty until initHeadsSummaries runs.
  /// </summary>
  public static System.String buyersSummary = "";
  public static System.String roundsHeadTitles = "";
  public static System.String roundsSummary = "";
  public static System.String agreementsHeadTitles = "";
  public static System.String agreementsSummary = "";
  public static System.String withdrawsHeadTitles = "";
  public static System.String withdrawsSummary = "";
  public static System.String wrightsHeadTitles = "";
  public static System.String wrightsSummary = "";
  public static System.String totalSummaryHeadTitles = "";
  public static System.String totalSummary = "";
  
  /// <summary>
  /// roundMax is a divisor for the per-round averages in printSummaryToString, so its starting
  /// value of -1 gives negative averages if resetSummaries is never called.
  /// </summary>
  public static int roundMax = -1;
  public static int numRoundsWithAgreements = 0;
  /// <summary>
  /// resetSummaries replaces these infinities with 100 and 0, so the starting bounds depend on
  /// whether a reset has happened.
  /// </summary>
  public static double minPrice = double.PositiveInfinity;
  public static double maxPrice = double.NegativeInfinity;
  public static double weightedSumPricesAgree = 0;
  public static double sumStepsRoundWithAgreements = 0;
  public static double sumMillisRoundWithAgreements = 0;
  public static int numAgree = 0;
  public static double quanSold = 0;
  public static int numWithdraws = 0;
  public static double totalRevenue = 0;
  public static double sumIniPrices = 0;
  /// <summary>
  /// These counters are private: printBuyerSummary updates the first three, and numBuyers is set
  /// only by resetSummaries.
  /// </summary>
  private static int numTotalBids = 0;
  private static int numBidders = 0;
  private static int numBuyers = 0;
  private static double sumSatisfaction = 0;
  
  /// <summary>
  /// Paths are built by plain string concatenation, so a non-empty folder must end with its own
  /// separator.
  /// </summary>
  public static System.String summaryFile = "";
  public static System.String summaryFolder = "";
  public static System.String tracFolder = "";
  
  /// <summary>
  /// tracFolder is not cleared here, so it carries over between runs.
  /// </summary>
  public static void  resetSummaries(int roundMax, int numBuyers)
    {
      buyersHeadTitles = "";
      buyersSummary = "";
      roundsHeadTitles = "";
      roundsSummary = "";
      agreementsHeadTitles = "";
      agreementsSummary = "";
      withdrawsHeadTitles = "";
      withdrawsSummary = "";
      wrightsHeadTitles = "";
      wrightsSummary = "";
      totalSummaryHeadTitles = "";
      totalSummary = "";
      Summary.roundMax = roundMax;
      minPrice = 100;
      maxPrice = 0;
      weightedSumPricesAgree = 0;
      sumStepsRoundWithAgreements = 0;
      sumMillisRoundWithAgreements = 0;
      numAgree = 0;
      quanSold = 0;
      numWithdraws = 0;
      numRoundsWithAgreements = 0;
      totalRevenue = 0;
      numTotalBids = 0;
      numBidders = 0;
      Summary.numBuyers = numBuyers;
      sumSatisfaction = 0;
      sumIniPrices = 0;
      // The file name and folder are emptied, so they must be set again after a reset and before
      // printSummaryToFile.
      summaryFile = "";
      summaryFolder = "";
    }
  
  public static void  printBuyerSummary(BuyerAgent buyer)
    {
      lock (typeof(Summary))
        {
          // Only buyers that placed bids count towards the bidder statistics, but every buyer gets
          // a row. Satisfaction is bought over desired times 100, so 3 of 4 gives 75. A desired
          // quantity of zero yields Infinity or NaN from the double division.
          if (buyer.numBids > 0)
            {
              numBidders++;
              numTotalBids += buyer.numBids;
              sumSatisfaction += buyer.boughtQuantity.doubleValue() / buyer.desiredQuantity.doubleValue() * 100;
            }
          // "##.##" rounds to at most two decimals and drops trailing zeros, so 75.0 prints as
          // "75" and 33.3333 as "33.33". Forcing '.' as the separator keeps a locale comma out of
          // the semicolon-separated output.
          DecimalFormat dcFormat = new DecimalFormat("##.##");
          DecimalFormatSymbols symbols = new DecimalFormatSymbols();
 
          char DecimalSepared = '.';
          symbols.setDecimalSeparator(DecimalSepared);
          dcFormat.setDecimalFormatSymbols(symbols);
          buyersSummary = buyersSummary + "\n" + buyer.getName()
              + ";" + dcFormat.format(buyer.maxPriceToPay) + ";" + dcFormat.format(buyer.boughtQuantity) + ";" + dcFormat.format(buyer.desiredQuantity)
              + ";" + buyer.numBids + ";" + dcFormat.format(buyer.boughtQuantity.doubleValue() / buyer.desiredQuantity.doubleValue() * 100);
        }
    }
  
  private static void  initHeadsSummaries()
    {
      buyersHeadTitles = "name;maxprice;boughtquantity;desiredquantity;numbids;satisfaction";
      roundsHeadTitles = "num;idwr;iniprice;remainquan;numiterations;numsteps;millistime;revenue;time";
      agreementsHeadTitles = "idwr;idround;iditeration;price;quantity;winner;numsteps;time";
      withdrawsHeadTitles = "numround;idwr;price;quantity;steps;time";
      wrightsHeadTitles = "id;quantity;owner;price;time";
      totalSummaryHeadTitles = "rounds;iniPrice;minPrice;maxPrice;weightedSumPricesAgree;sumStepsRoundWithAgree;"
          + "sumMillisRoundWithAgree;numAgree;quanSold;numWithdraws;numBidders;numTotalBids;"
          + "weightedAveragePricesAgree;numRoundsAgree;averageStepsRoundAgree;averageMillisRoundAgree;"
          + "buyerBidsAverage;biddersQuanSoldAverage;roundQuanSoldAverage;agreeQuanSoldAverage;"
          + "biddersSatisfactionAverage;buyerSatisfactionAverage;marketRevenue";
    }
  
  public static System.String  printSummaryToString()
    {
      // Headers are set on every call, so the head title fields are filled only after this method
      // has run.
      initHeadsSummaries();
      DecimalFormat dcFormat = new DecimalFormat("##.##");
      DecimalFormatSymbols symbols = new DecimalFormatSymbols();
      char DecimalSepared = '.';
      symbols.setDecimalSeparator(DecimalSepared);
      dcFormat.setDecimalFormatSymbols(symbols);
      // Each average divides by a counter, and a zero counter gives NaN or Infinity through double
      // division. For example, weightedSumPricesAgree 500 with quanSold 10 gives a weighted
      // average price of 50. The cast on numTotalBids avoids integer division, so 7 bids over 2
      // bidders prints 3.5.
      totalSummary = "\n" + dcFormat.format(roundMax) + ";" + dcFormat.format(sumIniPrices / roundMax)
          + ";" + dcFormat.format(minPrice) + ";" + dcFormat.format(maxPrice) + ";" + dcFormat.format(weightedSumPricesAgree) + ";" + dcFormat.format(sumStepsRoundWithAgreements) + ";" + dcFormat.format(sumMillisRoundWithAgreements)
          + ";" + numAgree + ";" + dcFormat.format(quanSold) + ";" + numWithdraws + ";" + numBidders + ";" + numTotalBids + ";" + dcFormat.format(weightedSumPricesAgree / quanSold) + ";" + numRoundsWithAgreements + ";" + dcFormat.format(sumStepsRoundWithAgreements / numRoundsWithAgreements)
          + ";" + dcFormat.format(sumMillisRoundWithAgreements / numRoundsWithAgreements)
          + ";" + dcFormat.format((numTotalBids / (double) numBidders)) + ";" + dcFormat.format(quanSold / numBidders) + ";" + dcFormat.format(quanSold / roundMax) + ";" + dcFormat.format(quanSold / numAgree) + ";" + dcFormat.format(sumSatisfaction / numBidders) + ";" + dcFormat.format(sumSatisfaction / numBuyers)
          + ";" + dcFormat.format(totalRevenue)
      ;
      // Sections appear in a fixed order, each as a title line, its header and its rows.
      System.String  str = "\nSUMMARY" + "\n"
          + "-------" + "\n"
          + "\nFILE\n" + summaryFile
          + "\n\nTOTAL\n" + totalSummaryHeadTitles + totalSummary
          + "\n\nBUYER\n" + buyersHeadTitles + buyersSummary
          + "\n\nWRIGHTS\n" + wrightsHeadTitles + wrightsSummary
          + "\n\nROUNDS\n" + roundsHeadTitles + roundsSummary
          + "\n\nWITHDRAWS\n" + withdrawsHeadTitles + withdrawsSummary
          + "\n\nAGREEMENTS\n" + agreementsHeadTitles + agreementsSummary
      ;
      return str;
    }
  
  /// <summary>
  /// mkdirs also creates missing parent folders and returns false when the folder already exists.
  /// Callers ignore the result and rely on the later write to fail instead.
  /// </summary>
  private static bool createFolder(System.String newFolder)
    {
      File file = new File(newFolder);
      return file.mkdirs();
    }
  
  /// <summary>
  /// An existing file is deleted and recreated, so content is replaced rather than appended. I/O
  /// errors are printed, not thrown, and the method returns true only if the write and the close
  /// both succeed.
  /// </summary>
  private static bool printContentToFile(System.String content, System.String fileName)
    {
      BufferedWriter writer = null;
      bool written = false;
      try
        {
          File file = new File(fileName);
          if (file.exists())
            {
              file.delete();
            }
          file.createNewFile();
          writer = new BufferedWriter(new FileWriter(file));
          writer.write(content);
          written = true;
        }
      catch (FileNotFoundException e)
        {
          e.printStackTrace();
        }
      catch (IOException e)
        {
          e.printStackTrace();
        }
      finally
        {
          try
            {
              if (writer != null)
                {
                  writer.flush();
                  writer.close();
                }
            }
          catch (IOException e)
            {
              e.printStackTrace();
              // A failure to flush or close marks the write as failed even though writer.write
              // returned.
              written = false;
            }
        }
      return written;
    }
  
  public static bool printSummaryToFile()
    {
      System.String text = printSummaryToString();
      // With an empty folder, summaryFile alone is the path, so it resolves against the working
      // directory.
      if (!summaryFolder.Equals(""))
        {
          createFolder(summaryFolder);
        }
      return printContentToFile(text, summaryFolder + summaryFile);
    }
  
  /// <summary>
  /// Head titles are not set here, so the CSV files have headers only if printSummaryToString or
  /// printTracAgreementToFile ran earlier without a later reset.
  /// </summary>
  public static bool printTracToFiles()
    {
      createFolder(tracFolder);
      
      bool correct;
      System.String text;
      
      text = buyersHeadTitles + buyersSummary;
      correct = printContentToFile(text, tracFolder + "buyers.csv");
      
      text = wrightsHeadTitles + wrightsSummary;
      // The non-short-circuit &= still attempts every file after a failure, and the result is true
      // only if all five writes succeed.
      correct &= printContentToFile(text, tracFolder + "wrights.csv");
      
      text = roundsHeadTitles + roundsSummary;
      correct &= printContentToFile(text, tracFolder + "rounds.csv");
      
      text = withdrawsHeadTitles + withdrawsSummary;
      correct &= printContentToFile(text, tracFolder + "withdraws.csv");
      
      text = agreementsHeadTitles + agreementsSummary;
      correct &= printContentToFile(text, tracFolder + "agreements.csv");
      return correct;
    }
  
  /// <summary>
  /// Unlike printTracToFiles, this method sets the head titles itself, so agreements.csv always
  /// gets its header.
  /// </summary>
  public static bool printTracAgreementToFile()
    {
      initHeadsSummaries();
      createFolder(tracFolder);
      System.String text;
      text = agreementsHeadTitles + agreementsSummary;
      bool ret = printContentToFile(text, tracFolder + "agreements.csv");
      return ret;
    }
}
}
