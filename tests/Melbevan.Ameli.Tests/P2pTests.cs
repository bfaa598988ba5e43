using es.quatavan.welvinia.melbevan.ameli.onp2p.model;
using es.quatavan.welvinia.melbevan.ameli.onp2p.xml;
using Xunit;

namespace Melbevan.Ameli.Tests
{
    public class P2pTests
    {
        [Fact]
        public void InstitutionPeerResourceReadsBackItsInstanciableElements()
        {
            var resource = new EInstitutionPeerResource();
            resource.setResourcePath("uruk.jar");
            var scene = new EIInstanciableElement();
            scene.setElementType(EIInstanciableElement.SCENE_ELEMENT);
            scene.setId("auction");
            scene.setInstanciable(true);
            resource.addEIInstanciableElement(scene);

            var read = EInstitutionPeerResourceXML.readElementData(EInstitutionPeerResourceXML.toElement(resource), new EInstitutionPeerResource());

            Assert.Equal(1, read.getInstanciableElementList().size());
            var element = (EIInstanciableElement) read.getInstanciableElementList().get(0);
            Assert.Equal("auction", element.getId());
            Assert.Equal(EIInstanciableElement.SCENE_ELEMENT, element.getElementType());
            Assert.True(element.isInstanciable());
        }
    }
}
