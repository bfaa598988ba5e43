/*
 * Reacts to the inform messages that the base class decodes and passes to typed handlers, for a
 * seller waiting in the scene. Most handlers share one pattern: a local action value picks one of
 * three reactions in a switch, and any other value throws. The static WaitVW.isWaitVW flag decides
 * whether the seller stays on when an auction or the scene closes, and it also decides whether
 * some players leave at once on entering. Requests built through Ontology go to the first player
 * of the market facilitator role.
 */
using System;
using es.quatavan.welvinia.avi.amwater.performance;
using es.quatavan.welvinia.avi.amwater.util;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.common.model;
using Ontology = es.quatavan.welvinia.avi.amwater.performance.Ontology;

namespace es.quatavan.welvinia.avi.amwater.seller
{
  public class SellerWaitAndInfoProtocolScenePerf : AbstractSellerWaitAndInfoProtocolScenePerf
  {
    /// <summary>
    /// Runs the base entry handling first. Then it leaves the scene if the WaitVW wait flag is set
    /// and the player's name starts with the fixed prefix, compared ordinally so culture and case
    /// rules do not affect the match.
    /// </summary>
    public override void entered(AgentAttribute player)
    {
      base.entered(player);
      if ((WaitVW.isWaitVW) && (player.getName().StartsWith("JordanSample", StringComparison.Ordinal)))
      {
        exit();
        return;
      }
    }
    
    public override void launched()
    {
      // Picks the reaction: 0 does nothing, 1 leaves the scene, and 2 sends a request for
      // registrations to the facilitator. It is set to 0 here, so launching the scene sends
      // nothing.
      int action = 0;
      switch (action)
      {
        case 0: 
          break;
        case 1: 
          exit();
          break;
        case 2: 
          // Index 0 takes the first player listed under that role and needs at least one to be
          // present.
          AgentAttribute receiver = getStatus().getPlayers("MrktFacilit")[0];
          FunctionInstance message = Ontology.buildWhichRegistrations();
          
          say("request", receiver, message);
          break;
        default: 
          // Any value outside 0 to 2 is treated as a programming error and is not silently
          // ignored.
          throw new java.lang.IllegalStateException("Undefined agent action.");
      }
    }
    
    public override void readyToSay()
    {
      // Uses the same selector as launched. With 0, the seller stays silent when its turn to speak
      // comes.
      int action = 0;
      switch (action)
      {
        case 0: 
          break;
        case 1: 
          exit();
          break;
        case 2: 
          AgentAttribute receiver = getStatus().getPlayers("MrktFacilit")[0];
          FunctionInstance message = Ontology.buildWhichRegistrations();
          
          say("request", receiver, message);
          break;
        default: 
          throw new java.lang.IllegalStateException("Undefined agent action.");
      }
    }
    
    public override void receivedInformAuctionOpened(AgentAttribute sender, string argument0, java.lang.Long argument1)
    {
      int action = 0;
      switch (action)
      {
        case 0: 
          break;
        case 1: 
          exit();
          break;
        case 2: 
          AgentAttribute receiver = getStatus().getPlayers("MrktFacilit")[0];
          FunctionInstance message = Ontology.buildWhichRegistrations();
          
          say("request", receiver, message);
          break;
        default: 
          throw new java.lang.IllegalStateException("Undefined agent action.");
      }
    }
    
    public override void receivedInformAuctionClosed(AgentAttribute sender, string argument0, java.lang.Long argument1)
    {
      // Set to 1, so an auction-closed notice reaches the conditional exit below.
      int action = 1;
      switch (action)
      {
        case 0: 
          break;
        case 1: 
          // While WaitVW.isWaitVW is true, the seller stays in the scene and keeps receiving
          // information. Otherwise it exits and returns at once.
          if (!WaitVW.isWaitVW)
          {
            exit();
            return;
          }
          break;
        case 2: 
          AgentAttribute receiver = getStatus().getPlayers("MrktFacilit")[0];
          FunctionInstance message = Ontology.buildWhichRegistrations();
          
          say("request", receiver, message);
          break;
        default: 
          throw new java.lang.IllegalStateException("Undefined agent action.");
      }
    }
    
    public override void receivedInformAuctionsInfo(AgentAttribute sender, java.util.List argument0)
    {
      int action = 0;
      switch (action)
      {
        case 0: 
          break;
        case 1: 
          exit();
          break;
        case 2: 
          AgentAttribute receiver = getStatus().getPlayers("MrktFacilit")[0];
          FunctionInstance message = Ontology.buildWhichRegistrations();
          
          say("request", receiver, message);
          break;
        default: 
          throw new java.lang.IllegalStateException("Undefined agent action.");
      }
    }
    
    public override void receivedInformClose(AgentAttribute sender)
    {
      // Applies the same rule as for a closed auction: the close notice ends the seller's stay
      // only when waiting is off.
      if (!WaitVW.isWaitVW)
      {
        exit();
      }
    }
    
    public override void receivedInformNewRegister(AgentAttribute sender, TWRights argument0)
    {
      int action = 0;
      switch (action)
      {
        case 0: 
          break;
        case 1: 
          exit();
          break;
        case 2: 
          AgentAttribute receiver = getStatus().getPlayers("MrktFacilit")[0];
          FunctionInstance message = Ontology.buildWhichRegistrations();
          
          say("request", receiver, message);
          break;
        default: 
          throw new java.lang.IllegalStateException("Undefined agent action.");
      }
    }
    
    public override void receivedInformRoundFinished(AgentAttribute sender, string argument0, java.util.List argument1)
    {
      // The list argument can be null, because the base dispatcher passes null when the message
      // carries no list. With action 0 it is never read.
      int action = 0;
      switch (action)
      {
        case 0: 
          break;
        case 1: 
          exit();
          break;
        case 2: 
          AgentAttribute receiver = getStatus().getPlayers("MrktFacilit")[0];
          FunctionInstance message = Ontology.buildWhichRegistrations();
          
          say("request", receiver, message);
          break;
        default: 
          throw new java.lang.IllegalStateException("Undefined agent action.");
      }
    }
    
    public override void receivedInformStart(AgentAttribute sender)
    {
      int action = 0;
      switch (action)
      {
        case 0: 
          break;
        case 1: 
          exit();
          break;
        case 2: 
          AgentAttribute receiver = getStatus().getPlayers("MrktFacilit")[0];
          FunctionInstance message = Ontology.buildWhichRegistrations();
          
          say("request", receiver, message);
          break;
        default: 
          throw new java.lang.IllegalStateException("Undefined agent action.");
      }
    }
  }
}
