using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.common.model;

namespace es.quatavan.welvinia.avi.amwater.performance
{
    /// <summary>
    /// Seller side of the waiting and information scene. It follows the same dispatch rules as the
    /// buyer auction scene: only "inform" with FunctionInstance content is accepted, and anything
    /// else throws IllegalArgumentException.
    /// </summary>
    public abstract class AbstractSellerWaitAndInfoProtocolScenePerf : AbstractWaitingProtocolScenePerf
    {
        public override void received(SceneMessage message)
        {

            if (message == null)
            {
                throw new java.lang.IllegalArgumentException("Unexpected 'null' message");
            }

            AgentAttribute sender = message.getSender();
            string particle = message.getParticle();
            object content = message.getContent();
            if (particle == "inform")
            {
                if (content is FunctionInstance)
                {
                    FunctionInstance fiContent = (FunctionInstance) content;
                    string name = fiContent.getName();
                    if (name == "auctionOpened")
                    {

                        // Position 0 is the auction title and position 1 is the time as a Long.
                        // Both are plain casts, so a wrong type throws InvalidCastException.
                        string argument0 = (string) fiContent.getArgument(0);
                        java.lang.Long argument1 = (java.lang.Long) fiContent.getArgument(1);
                        this.receivedInformAuctionOpened(sender, argument0, argument1);

                    }
                    else if (name == "auctionClosed")
                    {
                        // Same layout as auctionOpened, with the title at 0 and the time at 1.
                        string argument0 = (string) fiContent.getArgument(0);
                        java.lang.Long argument1 = (java.lang.Long) fiContent.getArgument(1);
                        this.receivedInformAuctionClosed(sender, argument0, argument1);

                    }
                    else if (name == "registrationsInfo")
                    {
                        // The function name is registrationsInfo, but the handler is
                        // receivedInformAuctionsInfo. A non-list argument, null included, reaches
                        // the handler as null.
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
                        this.receivedInformAuctionsInfo(sender, argument1);

                    }
                    else if (name == "close")
                    {

                        this.receivedInformClose(sender);

                    }
                    else if (name == "newRegister")
                    {
                        // A typed TWRights passes through unchanged, while a generic
                        // DataTypeInstance is wrapped. Anything else throws InvalidCastException.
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
                        this.receivedInformNewRegister(sender, argument1);

                    }
                    else if (name == "roundFinished")
                    {
                        // The title at 0 is cast directly. The list at 1 becomes null when it is
                        // not a java.util.List, so the handler must accept a null list.
                        string argument0 = (string) fiContent.getArgument(0);
                        object argument1 = fiContent.getArgument(1);
                        java.util.List argument2;
                        if (argument1 is java.util.List)
                        {
                            argument2 = (java.util.List) argument1;
                        }
                        else
                        {
                            argument2 = null;
                        }
                        this.receivedInformRoundFinished(sender, argument0, argument2);

                    }
                    else if (name == "start")
                    {

                        this.receivedInformStart(sender);

                    }
                    else
                    {
                        // Unknown function names throw, so adding one needs both a branch and a
                        // handler.
                        throw new java.lang.IllegalArgumentException("Unexpected message content function '" + message + "'.");
                    }

                }
                else
                {
                    throw new java.lang.IllegalArgumentException("Unexpected message content '" + message + "'.");
                }
            }
            else
            {
                throw new java.lang.IllegalArgumentException("Unexpected message particle '" + message + "'.");
            }
        }

        /// <summary>
        /// Reaction to the 'informAuctionOpened' message by the server
        /// </summary>
        /// <param name="aa">The auctionHouse sender of the message</param>
        /// <param name="title">The title of the auction</param>
        /// <param name="data">The starting time of the auction</param>
        public abstract void receivedInformAuctionOpened(AgentAttribute aa, string title, java.lang.Long data);

        /// <summary>
        /// Reaction to the 'informAuctionClosed' message by the server
        /// </summary>
        /// <param name="aa">The auctionHouse sender of the message</param>
        /// <param name="title">The title of the auction</param>
        /// <param name="data">the finished time of the auction</param>
        public abstract void receivedInformAuctionClosed(AgentAttribute aa, string title, java.lang.Long data);

        /// <summary>
        /// Reaction to the 'informAuctionsInfo' message by the server
        /// </summary>
        /// <param name="aa">The auctionHouse sender of the message</param>
        /// <param name="l">A list of the AuctionInfo</param>
        public abstract void receivedInformAuctionsInfo(AgentAttribute aa, java.util.List l);

        /// <summary>
        /// Reaction to the 'informClose' message by the auctionHouse
        /// </summary>
        /// <param name="aa">The auctionHouse sender of the message</param>
        public abstract void receivedInformClose(AgentAttribute aa);

        /// <summary>
        /// Reaction to the 'informNewRegister' message by the server
        /// </summary>
        /// <param name="aa">The auctionHouse sender of the message</param>
        /// <param name="twr">The TW rights of the new register</param>
        public abstract void receivedInformNewRegister(AgentAttribute aa, TWRights twr);

        /// <summary>
        /// Reaction to the 'informRoundFinished' message by the server
        /// </summary>
        /// <param name="aa">The auctionHouse sender of the message</param>
        /// <param name="title">The title of the auction</param>
        /// <param name="l">The list of Agreements of the round</param>
        public abstract void receivedInformRoundFinished(AgentAttribute aa, string title, java.util.List l);

        /// <summary>
        /// Reaction to the 'informStart' message by the server
        /// </summary>
        /// <param name="aa">The auctionHouse sender of the message</param>
        public abstract void receivedInformStart(AgentAttribute aa);

    }
}
