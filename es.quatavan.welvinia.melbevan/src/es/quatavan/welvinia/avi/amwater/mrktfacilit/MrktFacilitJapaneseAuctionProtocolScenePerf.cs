/*
 * Runs the auctioneer's side of an ascending-price water-rights auction scene, driven by scene
 * callbacks. entered() opens the scene once an authority joins and, when enough buyers have
 * joined, starts it and calls startRoundOrClose(), which takes the agent's next register and
 * either opens a round for it or closes the auction. During a round, receivedInformBid() collects
 * bidders, and timeout() uses their count to raise the price, pause for agreements or withdraw the
 * lot. receivedInformAgreement() subtracts the sold quantity and either ends the round or reopens
 * it at a lower price. Per-round counters live in fields that startRoundOrClose() resets, while
 * totals build up in static Summary fields.
 */
using System;
using es.quatavan.welvinia.avi.amwater.datalayer;
using es.quatavan.welvinia.avi.amwater.performance;
using es.quatavan.welvinia.avi.amwater.util;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.common.model;
using java.text;
using java.util;

namespace es.quatavan.welvinia.avi.amwater.mrktfacilit
{
	public class MrktFacilitJapaneseAuctionProtocolScenePerf : es.quatavan.welvinia.avi.amwater.performance.AbstractMrktFacilitJapaneseAuctionProtocolScenePerf
	{
		/// <summary>
		/// Agreements from every iteration of the current round; cleared when a round starts, sent
		/// with "roundFinished", and set to null once the scene reaches END.
		/// </summary>
		private List allRoundAgreementList;
		private java.lang.Double remainQuantity;
		/// <summary>
		/// Set when the scene is started, so later buyer arrivals in OPEN do not start it a second
		/// time.
		/// </summary>
		private bool dfw;
		/// <summary>
		/// Counts price raises within a round, starting at 1; timeout() adds one per raise.
		/// </summary>
		private java.lang.Integer numStep;
		/// <summary>
		/// Counts restarts of the same lot after partial agreements, starting at 1 in each round.
		/// </summary>
		private java.lang.Integer numIteration;
		private java.lang.Integer numRound;
		/// <summary>
		/// Revenue of the current round in units of quantity times price divided by 1000.
		/// </summary>
		private double marketRevenue;
		private long roundStartTime;
		private long roundEndTime;
		private java.lang.Double increment;
		private java.lang.Double currentPrice;
		private java.lang.Double finalPrice;
		/// <summary>
		/// Bidders from the step before the latest raise; used as the pause group when nobody bids
		/// at the new price.
		/// </summary>
		private List lastBidBuyers;
		private List bidBuyers;
		private TWRRegister currentTWRRegister;
		private java.lang.Double minQuantity;
		private bool thisRoundHasAgreements;

		protected internal virtual bool hasQuorum()
		{
			// Needs at least one player in the BasinAuth role.
			return (getStatus().getPlayers("BasinAuth")).Length >= 1;
		}

		protected internal virtual void sceneOpened(AgentAttribute receiver)
		{
			FunctionInstance functionInstance = es.quatavan.welvinia.avi.amwater.performance.Ontology.buildOpen();
			this.say("inform", receiver, functionInstance);
			ArrayList arrayList = new ArrayList();
			arrayList.add("1");
			arrayList.add(new java.lang.Long(0L));
			((MrktFacilitAgent)this.myAgent).getWaitingPerformance().toSay("auctionOpened", arrayList);
		}

		protected internal virtual bool hasBuyerQuorum()
		{
			// Compares joined buyers with the agent's configured quorumBuyers; equal counts are
			// enough.
			return (getStatus().getPlayers("Buyer")).Length >= ((MrktFacilitAgent)this.myAgent).quorumBuyers.intValue();
		}

		protected internal virtual void sceneStarted()
		{
			FunctionInstance functionInstance = es.quatavan.welvinia.avi.amwater.performance.Ontology.buildStart();
			this.say("inform", functionInstance);
		}

		protected internal virtual void startRoundOrClose()
		{
			// Waits before fetching, so every round and the final close come after the same pause.
			WaitVW.waitInterval(WaitVW.TIME_BEFORE_START_ITERATION.longValue(), WaitVW.WAIT_TIME_INTERVAL);
			TWRRegister twrRegister = ((MrktFacilitAgent)this.myAgent).nextTwrr();
			// A null register means no lots remain (case 0); any register opens a new round (case
			// 1).
			switch (twrRegister == null?0:1)
			{
			case 0:
				global::System.Console.WriteLine("End Round. End Auction.");
				// In WaitVW mode no close message is sent here; only the log line is printed.
				if (WaitVW.isWaitVW)
					break;
				FunctionInstance functionInstance = es.quatavan.welvinia.avi.amwater.performance.Ontology.buildClose();
				this.say("inform", functionInstance);
				break;
			case 1:
				this.finalPrice = java.lang.Double.valueOf(0.0);
				this.currentTWRRegister = twrRegister;
				TWRights twRights = this.currentTWRRegister.getTwr();
				java.lang.Double startPrice = twrRegister.getPrice();
				this.currentPrice = startPrice;
				// A non-positive configured increment is replaced by 5% of the start price rounded
				// to cents; for example, start 12.34 gives 0.617, then 61.7, rounded to 62, so the
				// increment is 0.62.
				if (((MrktFacilitAgent)this.myAgent).increment.doubleValue() <= 0.0)
				{
					this.increment = java.lang.Double.valueOf(java.lang.Math.round(0.05 * startPrice.doubleValue() * 100.0) / 100.0);
				}
				else
				{
					this.increment = ((MrktFacilitAgent)this.myAgent).increment;
				}
				global::System.Console.WriteLine("Current: " + this.currentPrice.toString());
				global::System.Console.WriteLine("Increment: " + this.increment.toString());
				java.lang.Long timeOut = WaitVW.TIME_OUT;
				// The start-round message carries minQuantity (1.0 unless changed), not the lot's
				// size.
				java.lang.Double quantity = this.minQuantity;
				// Bidder lists and agreements from the previous lot must be cleared, or timeout()
				// would count stale bids.
				this.bidBuyers.clear();
				this.lastBidBuyers.clear();
				this.allRoundAgreementList.clear();
				this.roundStartTime = java.lang.System.currentTimeMillis();
				DecimalFormat decimalFormat = new DecimalFormat("##.##");
				DecimalFormatSymbols symbols = new DecimalFormatSymbols();
				symbols.setDecimalSeparator('.');
				decimalFormat.setDecimalFormatSymbols(symbols);
				// One semicolon-separated line: id, quantity, owner, start price and a trailing 1,
				// appended to the static water-rights summary.
				string wrightsLine = "\n" + twRights.getWr().getId() + ";" + decimalFormat.format(twRights.getQuantity()) + ";" + twRights.getWr().getOwner() + ";" + decimalFormat.format(startPrice) + ";1";
				global::System.Console.WriteLine("Auctioning Water Rights\n" + Summary.wrightsHeadTitles + wrightsLine);
				string text = Summary.wrightsSummary;
				Summary.wrightsSummary = text + wrightsLine;
				this.remainQuantity = twRights.getQuantity();
				// numRound grows for every started round, including withdrawn ones, and is later
				// compared with Summary.roundMax.
				this.numRound = java.lang.Integer.valueOf(this.numRound.intValue() + 1);
				this.numIteration = java.lang.Integer.valueOf(1);
				this.numStep = java.lang.Integer.valueOf(1);
				this.marketRevenue = 0.0;
				FunctionInstance functionInstance2 = es.quatavan.welvinia.avi.amwater.performance.Ontology.buildStartRound(twRights, startPrice, this.increment, timeOut, quantity);
				this.say("inform", functionInstance2);
				break;
			}
		}

		private void printRoundSummary()
		{
			DecimalFormat decimalFormat = new DecimalFormat("##" + '.' + "##");
			DecimalFormatSymbols symbols = new DecimalFormatSymbols();
			symbols.setDecimalSeparator('.');
			decimalFormat.setDecimalFormatSymbols(symbols);
			string roundsSummary = Summary.roundsSummary;
			// Appends the round's CSV row; the round duration is the difference in milliseconds,
			// formatted like the prices.
			Summary.roundsSummary = roundsSummary + "\n" + numRound.toString() + ";" + currentTWRRegister.getTwr().getWr().getId() + ";" + decimalFormat.format(currentTWRRegister.getPrice()) + ";" + decimalFormat.format(remainQuantity) + ";" + numIteration.toString() + ";" + numStep.toString() + ";" + decimalFormat.format(roundEndTime - roundStartTime) + ";" + decimalFormat.format(marketRevenue) + ";" + numRound.toString();
			// Aggregate totals only count rounds up to Summary.roundMax; later rounds still get a
			// CSV row.
			if (thisRoundHasAgreements && Summary.roundMax >= numRound.intValue())
			{
				Summary.numRoundsWithAgreements++;
				Summary.sumStepsRoundWithAgreements += numStep.intValue();
				Summary.sumMillisRoundWithAgreements += roundEndTime - roundStartTime;
			}
			if (Summary.roundMax >= numRound.intValue())
			{
				Summary.totalRevenue += marketRevenue;
				Summary.sumIniPrices += currentTWRRegister.getPrice().doubleValue();
			}
			// Reset here, so the next round only counts as having agreements if
			// receivedInformAgreement() sets it again.
			thisRoundHasAgreements = false;
		}

		public MrktFacilitJapaneseAuctionProtocolScenePerf()
		{
			remainQuantity = java.lang.Double.valueOf(0.0);
			dfw = false;
			numStep = java.lang.Integer.valueOf(0);
			numIteration = java.lang.Integer.valueOf(0);
			numRound = java.lang.Integer.valueOf(0);
			marketRevenue = 0.0;
			roundStartTime = java.lang.System.currentTimeMillis();
			roundEndTime = java.lang.System.currentTimeMillis();
			increment = java.lang.Double.valueOf(0.0);
			currentPrice = java.lang.Double.valueOf(0.0);
			minQuantity = java.lang.Double.valueOf(1.0);
			thisRoundHasAgreements = false;
			lastBidBuyers = new ArrayList();
			bidBuyers = new ArrayList();
			currentTWRRegister = null;
			allRoundAgreementList = new ArrayList();
		}

		public override void launched()
		{
			// Clears the start guard each time the scene is launched.
			dfw = false;
		}

		public override void entered(AgentAttribute agent)
		{
			string state = getStatus().getState();
			// The scene opens only in START, with an authority present, when the entering agent is
			// the bot named BasinAuth_Bot (name compared case-insensitively, role exactly).
			if (string.Equals(START, state) && hasQuorum() && string.Equals(agent.getName(), "BasinAuth_Bot", StringComparison.OrdinalIgnoreCase) && string.Equals(agent.getRole(), "BasinAuth"))
			{
				this.sceneOpened(agent);
			}
			else
			{
				// Normal mode starts once, on the arrival that first meets the buyer quorum.
				if (!WaitVW.isWaitVW && string.Equals(OPEN, state) && hasBuyerQuorum() && !dfw)
				{
					dfw = true;
					sceneStarted();
					WaitVW.waitInterval(WaitVW.TIME_BEFORE_START_ITERATION.longValue(), WaitVW.WAIT_TIME_INTERVAL);
					((MrktFacilitAgent)myAgent).orderAscendingIdWR_TWRRList();
					startRoundOrClose();
				}
				else if (WaitVW.isWaitVW && string.Equals(OPEN, state) && agent.getName().StartsWith("DemoOperator", StringComparison.Ordinal))
				{
					dfw = true;
					sceneStarted();
					startRoundOrClose();
				}
				else if (WaitVW.isWaitVW && string.Equals(W0, state) && agent.getName().StartsWith("DemoOperator", StringComparison.Ordinal))
				{
					startRoundOrClose();
				}
			}
		}

		public override void said(SceneMessage message)
		{
			string state = getStatus().getState();
			// On END the waiting performance is told the auction closed, the shared auctionOpened
			// flag is cleared and the scene is exited.
			if (string.Equals(END, state))
			{
				ArrayList arrayList = new ArrayList();
				arrayList.add("1");
				arrayList.add(new java.lang.Long(0L));
				((MrktFacilitAgent)myAgent).getWaitingPerformance().toSay("auctionClosed", arrayList);
				allRoundAgreementList = null;
				MrktFacilitAgent.auctionOpened = false;
				exit();
			}
			else if (string.Equals(W0, state))
			{
				hasBuyerQuorum();
			}
		}

		public override void timeout()
		{
			string state = getStatus().getState();
			// Bid-collection timeouts in W2 and W4 are decided by how many buyers bid.
			if (string.Equals(W2, state) || string.Equals(W4, state))
			{
				FunctionInstance functionInstance;
				switch (bidBuyers.size())
				{
					case 0:
						// In W2 nobody bid even at the opening price, so the lot is withdrawn and
						// the round is closed with the code "14".
						if (string.Equals(W2, state))
						{
							if (Summary.roundMax >= numRound.intValue())
							{
								Summary.numWithdraws++;
							}
							DecimalFormat decimalFormat = new DecimalFormat("##" + '.' + "##");
							DecimalFormatSymbols symbols = new DecimalFormatSymbols();
							symbols.setDecimalSeparator('.');
							decimalFormat.setDecimalFormatSymbols(symbols);
							string text = Summary.withdrawsSummary;
							Summary.withdrawsSummary = text + "\n" + numRound.toString() + ";" + currentTWRRegister.getTwr().getWr().getId() + ";" + decimalFormat.format(currentTWRRegister.getPrice()) + ";" + decimalFormat.format(currentTWRRegister.getTwr().getQuantity()) + ";" + numStep.toString() + ";" + numRound.toString();
							roundEndTime = java.lang.System.currentTimeMillis();
							printRoundSummary();
							functionInstance = es.quatavan.welvinia.avi.amwater.performance.Ontology.buildWithdraw();
							say("inform", functionInstance);
							ArrayList arrayList = new ArrayList();
							arrayList.add("14");
							arrayList.add(allRoundAgreementList);
							((MrktFacilitAgent)myAgent).getWaitingPerformance().toSay("roundFinished", arrayList);
							text = "Steps:\t" + numStep.toString();
							global::System.Console.WriteLine(text);
							if (WaitVW.isWaitVW)
								return;
							startRoundOrClose();
						}
						else
						{
							// In W4 every bidder dropped after a raise, so the previous price and
							// bidders are used; for example, current 23 with increment 1 gives a
							// final price of 22 for lastBidBuyers.
							finalPrice = java.lang.Double.valueOf(currentPrice.doubleValue() - increment.doubleValue());
							java.lang.Long pauseTimeOut = WaitVW.PAUSE_TIME_OUT;
							functionInstance = es.quatavan.welvinia.avi.amwater.performance.Ontology.buildPauseRoundMultiple(lastBidBuyers, finalPrice, pauseTimeOut);
							say("inform", functionInstance);
						}
						return;
					case 1:
						// A single bidder holds the current price, so the round pauses with that
						// bidder as the winner group.
						finalPrice = currentPrice;
						java.lang.Long pauseTimeOut2 = WaitVW.PAUSE_TIME_OUT;
						functionInstance = es.quatavan.welvinia.avi.amwater.performance.Ontology.buildPauseRound(bidBuyers, finalPrice, pauseTimeOut2);
						say("inform", functionInstance);
						return;
					default:
						// With two or more bids, the bidders become the fallback group, the price
						// rises by one increment and a new offer is sent.
						lastBidBuyers.clear();
						lastBidBuyers.addAll(bidBuyers);
						bidBuyers.clear();
						currentPrice = java.lang.Double.valueOf(currentPrice.doubleValue() + increment.doubleValue());
						functionInstance = es.quatavan.welvinia.avi.amwater.performance.Ontology.buildOffer(currentPrice);
						say("inform", functionInstance);
						numStep = java.lang.Integer.valueOf(numStep.intValue() + 1);
						return;
				}
			}
			// Timeouts in W6 are ignored; any other state is an error.
			if (string.Equals(W6, state))
			{
				return;
			}
			throw new java.lang.IllegalStateException("The agent has entered in an unexpected state.");
		}

		public override void receivedInformAgreement(AgentAttribute sender, List agreements)
		{
			TWRRegister twrRegister = currentTWRRegister;
			global::System.Console.WriteLine(remainQuantity.toString());
			DecimalFormat decimalFormat = new DecimalFormat("##" + '.' + "##");
			DecimalFormatSymbols symbols = new DecimalFormatSymbols();
			symbols.setDecimalSeparator('.');
			decimalFormat.setDecimalFormatSymbols(symbols);
			thisRoundHasAgreements = true;
			Iterator iterator = agreements.iterator();
			while (iterator.hasNext())
			{
				Agreement agreement = new Agreement((DataTypeInstance)iterator.next());
				allRoundAgreementList.add(agreement);
				// Each agreement's quantity is subtracted from what remains of the lot.
				remainQuantity = java.lang.Double.valueOf(remainQuantity.doubleValue() - agreement.getQuantity().doubleValue());
				if (Summary.roundMax >= numRound.intValue())
				{
					Summary.weightedSumPricesAgree +=
						agreement.getPrice().doubleValue() * agreement.getQuantity().doubleValue()
						;
					// Keeps running minimum and maximum agreed prices across all counted rounds.
					Summary.minPrice = Summary.minPrice < agreement.getPrice().doubleValue() ?
						Summary.minPrice : agreement.getPrice().doubleValue()
						;
					Summary.maxPrice = Summary.maxPrice > agreement.getPrice().doubleValue() ?
						Summary.maxPrice : agreement.getPrice().doubleValue()
						;
					Summary.numAgree++;
					Summary.quanSold += agreement.getQuantity().doubleValue();
				}
				// For example, 50 units at 20.00 add 1.0 to marketRevenue.
				marketRevenue += agreement.getQuantity().doubleValue() * agreement.getPrice().doubleValue() / 1000.0;

				string text = "\n" + twrRegister.getTwr().getWr().getId() + ";" + numRound.toString() + ";" + numIteration.toString() + ";"
					+ decimalFormat.format(agreement.getPrice()) + ";"
					+ decimalFormat.format(agreement.getQuantity()) + ";" + agreement.getWinner() + ";" + numStep.toString() + ";" + numRound.toString();
				Console.WriteLine("Agreement\n" + Summary.agreementsHeadTitles + text);
				Summary.agreementsSummary = Summary.agreementsSummary + text;
				Summary.printTracAgreementToFile();
			}
			// Writes the remaining quantity back to the lot so later messages offer only what is
			// left.
			twrRegister.getTwr().setQuantity(remainQuantity);
			FunctionInstance functionInstance;
			// Only an exact 0.0 ends the round; any other remainder starts a new iteration.
			if (remainQuantity.doubleValue() == 0.0)
			{
				roundEndTime = java.lang.System.currentTimeMillis();
				printRoundSummary();
				WaitVW.waitInterval(WaitVW.TIME_BEFORE_START_ITERATION.longValue(), WaitVW.WAIT_TIME_INTERVAL);
				functionInstance = es.quatavan.welvinia.avi.amwater.performance.Ontology.buildEndRound();
				say("inform", functionInstance);
				ArrayList arrayList = new ArrayList();
				arrayList.add("1");
				arrayList.add(allRoundAgreementList);
				((MrktFacilitAgent)myAgent).getWaitingPerformance().toSay("roundFinished", arrayList);
				string steps = "Steps\n" + numStep.toString();
				Console.WriteLine(steps);
				if (!WaitVW.isWaitVW)
				{
					startRoundOrClose();
				}
			}
			else
			{
				finalPrice = java.lang.Double.valueOf(0.0);
				// The price falls by two increments but never below the register's start price;
				// for example, start 24, current 25 and increment 1 give 23, which is raised back
				// to 24.
				currentPrice = java.lang.Double.valueOf(currentPrice.doubleValue() - 2.0 * increment.doubleValue());
				if (currentPrice.doubleValue() < twrRegister.getPrice().doubleValue())
				{
					currentPrice = twrRegister.getPrice();
				}
				java.lang.Double iterationPrice = currentPrice;
				TWRights twRights = twrRegister.getTwr();
				twRights.setQuantity(remainQuantity);
				twrRegister.setTwr(twRights);
				currentTWRRegister = twrRegister;
				java.lang.Long timeOut = WaitVW.TIME_OUT;
				// Both bidder lists are cleared, so the new iteration's timeouts only see fresh
				// bids.
				bidBuyers.clear();
				lastBidBuyers.clear();
				numIteration = java.lang.Integer.valueOf(numIteration.intValue() + 1);
				WaitVW.waitInterval(WaitVW.TIME_BEFORE_START_ITERATION.longValue(), WaitVW.WAIT_TIME_INTERVAL);
				functionInstance = es.quatavan.welvinia.avi.amwater.performance.Ontology.buildNewIteration(twRights, iterationPrice, timeOut);
				say("inform", functionInstance);
			}
		}

		public override void receivedInformBid(AgentAttribute sender)
		{
			string state = getStatus().getState();
			// Bids are only accepted in W1 or W3; each call adds the sender's name, and the list's
			// size is what timeout() checks.
			if (string.Equals(W1, state) || string.Equals(W3, state))
			{
				bidBuyers.add(sender.getName());
				return;
			}
			throw new java.lang.IllegalStateException("The agent has entered in an unexpected state.");
		}
	}
}
