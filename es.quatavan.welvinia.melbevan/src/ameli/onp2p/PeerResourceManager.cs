/*
 * Keeps an in-memory list of peer resources and persists it as XML. addPeerResource with a path
 * asks the agent packager first and the e-institution packager second, then records a new,
 * non-shared resource of the matching kind. loadPeerResourceList replaces the list with what
 * PeerResourceListXML reads from a file, and savePeerResourceList writes the list back
 * pretty-printed. Errors while loading or saving are logged and swallowed, and the list stays as
 * it was unless parsing yields nothing.
 */
using java.io;
using java.util;
using System.Runtime.CompilerServices;
using es.quatavan.welvinia.melbevan.ameli.onp2p.model;
using es.quatavan.welvinia.melbevan.ameli.onp2p.packager;
using es.quatavan.welvinia.melbevan.ameli.onp2p.xml;
using ikvm.extensions;
using org.apache.log4j;
using org.jdom;
using org.jdom.input;
using org.jdom.output;
namespace es.quatavan.welvinia.melbevan.ameli.onp2p
{
  public class PeerResourceManager : java.lang.Object
  {
    /// <summary>
    /// Holds resources of any PeerResource subtype; nothing checks for duplicates, so adding the
    /// same path twice records it twice.
    /// </summary>
    protected internal List peerResourceList;
    protected internal Logger logger;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual AgentPeerResource addAgentPeerResource(string resourcePath)
    {
      // New agent resources start neither shared nor instanciable.
      var peerResource = new AgentPeerResource();
      peerResource.setResourcePath(resourcePath);
      peerResource.setShared(false);
      peerResource.setInstanciable(false);
      this.peerResourceList.add(peerResource);
      return peerResource;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual EInstitutionPeerResource addEInstitutionPeerResource(string resourcePath)
    {
      // E-institution resources only have the shared flag set.
      var peerResource = new EInstitutionPeerResource();
      peerResource.setResourcePath(resourcePath);
      peerResource.setShared(false);
      this.peerResourceList.add(peerResource);
      return peerResource;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public PeerResourceManager()
    {
      this.peerResourceList = new ArrayList();
      this.logger = Logger.getLogger(this.getClass());
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual PeerResource addPeerResource(string resourcePath)
    {
      if (resourcePath == null)
      {
        return null;
      }
      var agentResourcePackager = new AgentResourcePackager();
      // Order matters: a package both packagers recognise is recorded as an agent resource, and a
      // path neither recognises yields null with nothing added.
      AgentResourceInfo agentResourceInfo = agentResourcePackager.getAgentResourceInfoFromPackage(resourcePath);
      if (agentResourceInfo != null)
      {
        return this.addAgentPeerResource(resourcePath);
      }
      var eInstitutionResourcePackager = new EInstitutionResourcePackager();
      EInstitutionResourceInfo eInstitutionResourceInfo = eInstitutionResourcePackager.getEInstitutionResourceInfoFromPackage(resourcePath);
      if (eInstitutionResourceInfo != null)
      {
        return this.addEInstitutionPeerResource(resourcePath);
      }
      return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void loadPeerResourceList(string peerResourceListPath)
    {
      if (peerResourceListPath == null)
      {
        return;
      }
      try
      {
        FileInputStream fileInputStream = new FileInputStream(peerResourceListPath);
        try
        {
          var saxBuilder = new SAXBuilder();
          // External general and parameter entities are switched off, so the parser neither
          // fetches nor expands content referenced outside the file.
          saxBuilder.setFeature("http://xml.org/sax/features/external-general-entities", false);
          saxBuilder.setFeature("http://xml.org/sax/features/external-parameter-entities", false);
          Document document = saxBuilder.build(fileInputStream);
          Element rootElement = document.getRootElement();
          // The current list is handed in and the returned list replaces the field; a null return
          // counts as a parse failure.
          this.peerResourceList = PeerResourceListXML.readElementData(rootElement, this.peerResourceList);
          if (this.peerResourceList == null)
          {
            // After a failed parse the list is reset to empty, whereas a JDOM or IO exception
            // leaves the previous list in place.
            this.peerResourceList = new ArrayList();
            if (this.logger.isEnabledFor(Level.ERROR))
            {
              this.logger.error("There was an error while parsing the XML document.");
            }
          }
        }
        catch (JDOMException)
        {
          if (this.logger.isEnabledFor(Level.ERROR))
          {
            this.logger.error("There was an error while parsing the XML document.");
          }
        }
        catch (IOException)
        {
          if (this.logger.isEnabledFor(Level.ERROR))
          {
            this.logger.error("There was an error while parsing the XML document.");
          }
        }
      }
      catch (FileNotFoundException)
      {
        if (this.logger.isEnabledFor(Level.ERROR))
        {
          this.logger.error("The peer resources file: " + peerResourceListPath + " can't be opened.");
        }
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void savePeerResourceList(string peerResourceListPath)
    {
      try
      {
        // The file is created or truncated here, before toElement runs, so when no element comes
        // back the file is left empty and nothing is logged.
        FileOutputStream fileOutputStream = new FileOutputStream(peerResourceListPath);
        var xmlOutputter = new XMLOutputter(Format.getPrettyFormat());
        Element element = PeerResourceListXML.toElement(this.peerResourceList);
        if (element != null)
        {
          try
          {
            xmlOutputter.output(element, fileOutputStream);
            // Flush and close only run when output succeeds.
            fileOutputStream.flush();
            fileOutputStream.close();
            return;
          }
          catch (IOException)
          {
            // Logs only when ERROR is enabled; otherwise the failure passes silently.
            if (!this.logger.isEnabledFor(Level.ERROR))
            {
              return;
            }
            this.logger.error("The peer resources data can't be stored into : " + peerResourceListPath + " file.");
            return;
          }
        }
      }
      catch (FileNotFoundException)
      {
        if (!this.logger.isEnabledFor(Level.ERROR))
        {
          return;
        }
        this.logger.error("The peer resources file: " + peerResourceListPath + " can't be created.");
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void addPeerResource(PeerResource peerResource)
    {
      this.peerResourceList.add(peerResource);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void removePeerResource(PeerResource peerResource)
    {
      // Removal goes by equals and drops the first matching entry only.
      this.peerResourceList.remove(peerResource);
    }
  }
}
