using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.common.model;

namespace es.quatavan.welvinia.avi.amwater.performance
{
    /// <summary>
    /// Buyer side of the Japanese auction scene. Each incoming message becomes a call to one
    /// abstract handler. Only the "inform" particle with FunctionInstance content is accepted. Any
    /// other message throws IllegalArgumentException with the whole message in its text.
    /// </summary>
    public abstract class AbstractBuyerJapaneseAuctionProtocolScenePerf : AbstractJapaneseAuctionProtocolScenePerf
    {
        public override void received(SceneMessage message)
        {

            // Checked first so that none of the getters below is called on null.
            if (message == null)
            {
                throw new java.lang.IllegalArgumentException("Unexpected 'null' message");
            }

            AgentAttribute sender = message.getSender();
            string particle = message.getParticle();
            object content = message.getContent();
            // String == compares contents in C#, so a null particle falls through to the particle
            // error below.
            if (particle == "inform")
            {
                if (content is FunctionInstance)
                {
                    FunctionInstance fiContent = (FunctionInstance) content;
                    string name = fiContent.getName();
                    if (name == "agreement")
                    {
                        // An agreement argument that is not a java.util.List, null included, is
                        // passed on as null rather than rejected. receivedInformAgreement must
                        // therefore accept a null list.
                        object argument0 = fiContent.getArgument(0);
                        java.util.List argument1;
                        if (argument0 is java.util.List)
                        {
                            argument1 = (java.util.List) argument0;
                        }
                        else
                        {
                            argument1 = null;
                        }
                        this.receivedInformAgreement(sender, argument1);

                    }
                    else if (name == "bid")
                    {

                        this.receivedInformBid(sender);

                    }
                    else if (name == "close")
                    {

                        this.receivedInformClose(sender);

                    }
                    else if (name == "endRound")
                    {

                        this.receivedInformEndRound(sender);

                    }
                    else if (name == "newIteration")
                    {
                        // The rights may arrive already typed, or as a generic DataTypeInstance
                        // that is wrapped in a new TWRights. Any other type fails the cast with
                        // InvalidCastException.
                        object argument0 = fiContent.getArgument(0);
                        TWRights argument1;
                        if (argument0 is TWRights)
                        {
                            argument1 = (TWRights) argument0;
                        }
                        else
                        {
                            argument1 = new TWRights((DataTypeInstance) argument0);
                        }
                        // Positions are fixed: 1 is the price and 2 is the round duration. These
                        // are plain casts, so a wrongly typed argument throws InvalidCastException
                        // instead of becoming null.
                        java.lang.Double argument2 = (java.lang.Double) fiContent.getArgument(1);
                        java.lang.Long argument3 = (java.lang.Long) fiContent.getArgument(2);
                        this.receivedInformNewIteration(sender, argument1, argument2, argument3);

                    }
                    else if (name == "offer")
                    {
                        java.lang.Double argument0 = (java.lang.Double) fiContent.getArgument(0);
                        this.receivedInformOffer(sender, argument0);

                    }
                    else if (name == "pauseRound" || name == "pauseRoundMultiple")
                    {
                        // pauseRound and pauseRoundMultiple share this branch and handler, so the
                        // handler cannot tell which name was sent. Position 0 is the list of
                        // agents, 1 is the new price and 2 is the round duration.
                        java.util.List argument0 = (java.util.List) fiContent.getArgument(0);
                        java.lang.Double argument1 = (java.lang.Double) fiContent.getArgument(1);
                        java.lang.Long argument2 = (java.lang.Long) fiContent.getArgument(2);
                        this.receivedInformPauseRound(sender, argument0, argument1, argument2);

                    }
                    else if (name == "start")
                    {

                        this.receivedInformStart(sender);

                    }
                    else if (name == "open")
                    {

                        this.receivedInformOpen(sender);

                    }
                    else if (name == "startRound")
                    {
                        // TWRights is handled the same way as in newIteration. The remaining
                        // positions follow the handler's parameter order: 1 is the initial price,
                        // 2 the tick, 3 the round duration and 4 the income rate.
                        object argument0 = fiContent.getArgument(0);
                        TWRights argument1;
                        if (argument0 is TWRights)
                        {
                            argument1 = (TWRights) argument0;
                        }
                        else
                        {
                            argument1 = new TWRights((DataTypeInstance) argument0);
                        }
                        java.lang.Double argument2 = (java.lang.Double) fiContent.getArgument(1);
                        java.lang.Double argument3 = (java.lang.Double) fiContent.getArgument(2);
                        java.lang.Long argument4 = (java.lang.Long) fiContent.getArgument(3);
                        java.lang.Double argument5 = (java.lang.Double) fiContent.getArgument(4);
                        this.receivedInformStartRound(sender, argument1, argument2, argument3, argument4, argument5);

                    }
                    else if (name == "withdraw")
                    {

                        this.receivedInformWithdraw(sender);

                    }
                    else
                    {
                        // A function name without a branch here throws, so a new message needs
                        // both a branch and a new abstract handler.
                        throw new java.lang.IllegalArgumentException("Unexpected message content function '" + message + "'.");
                    }

                }
                else
                {
                    // Plain values or null content are rejected; every accepted message carries a
                    // FunctionInstance.
                    throw new java.lang.IllegalArgumentException("Unexpected message content '" + message + "'.");
                }
            }
            else
            {
                throw new java.lang.IllegalArgumentException("Unexpected message particle '" + message + "'.");
            }
        }

        /// <summary>
        /// Reaction to the 'informAgreement' message by the server
        /// </summary>
        /// <param name="aa">The auctionHouse sender of the message</param>
        /// <param name="l">The list of agreements</param>
        public abstract void receivedInformAgreement(AgentAttribute aa, java.util.List l);

        /// <summary>
        /// Reaction to the 'informBid' message by the server
        /// </summary>
        /// <param name="aa">The auctionHouse sender of the message</param>
        public abstract void receivedInformBid(AgentAttribute aa);

        /// <summary>
        /// Reaction to the 'informClose' message by the server
        /// </summary>
        /// <param name="aa">The auctionHouse sender of the message</param>
        public abstract void receivedInformClose(AgentAttribute aa);

        /// <summary>
        /// Reaction to the 'informEndRound' message by the server
        /// </summary>
        /// <param name="aa">The auctionHouse sender of the message</param>
        public abstract void receivedInformEndRound(AgentAttribute aa);

        /// <summary>
        /// Reaction to the 'informNewIteration' message by the server
        /// </summary>
        /// <param name="aa">The auctionHouse sender of the message</param>
        /// <param name="twR">The TW rights of the current iteration</param>
        /// <param name="price">The price for the iteration</param>
        /// <param name="roundDuration">The time that the round will last</param>
        public abstract void receivedInformNewIteration(AgentAttribute aa, TWRights twR, java.lang.Double price, java.lang.Long roundDuration);

        /// <summary>
        /// Reaction to the 'informOffer' message by the server
        /// </summary>
        /// <param name="aa">The auctionHouse sender of the message</param>
        /// <param name="value">The volume of the offer</param>
        public abstract void receivedInformOffer(AgentAttribute aa, java.lang.Double value);

        /// <summary>
        /// Reaction to the 'informPauseRound' message by the server
        /// </summary>
        /// <param name="aa">The auctionHouse sender of the message</param>
        /// <param name="bErrors">The agents with unresolved incoherencies</param>
        /// <param name="newPrice">The new price for the round</param>
        /// <param name="roundDuration">The time that the round will last</param>
        public abstract void receivedInformPauseRound(AgentAttribute aa, java.util.List bErrors, java.lang.Double newPrice, java.lang.Long roundDuration);

        /// <summary>
        /// Reaction to the 'informStart' message by the server
        /// </summary>
        /// <param name="aa">The auctionHouse sender of the message</param>
        public abstract void receivedInformStart(AgentAttribute aa);

        /// <summary>
        /// Reaction to the 'informOpen' message by the server
        /// </summary>
        /// <param name="aa">The auctionHouse sender of the message</param>
        public abstract void receivedInformOpen(AgentAttribute aa);

        /// <summary>
        /// Reaction to the 'informStartRound' message by the server
        /// </summary>
        /// <param name="aa">The auctionHouse sender of the message</param>
        /// <param name="twR">The T/W rights that the buyer can buy or not for this iteration</param>
        /// <param name="intialPrice">The initial price for this round</param>
        /// <param name="tickinPrice">Is the tick that should be lowered to the price</param>
        /// <param name="roundDuration">The time that the round will last</param>
        /// <param name="incomeRate">The income rate that should be added to the remianing capacity</param>
        public abstract void receivedInformStartRound(AgentAttribute aa, TWRights twR, java.lang.Double intialPrice, java.lang.Double tickinPrice, java.lang.Long roundDuration, java.lang.Double incomeRate);

        /// <summary>
        /// Reaction to the 'informWithdraw' message by the server
        /// </summary>
        /// <param name="aa">The auctionHouse sender of the message</param>
        public abstract void receivedInformWithdraw(AgentAttribute aa);

    }
}
