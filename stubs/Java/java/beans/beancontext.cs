// Stand-in for the java.beans.beancontext namespace (Java class library): 002 imports it but uses none of its members.
namespace java.beans.beancontext { internal static class NamespacePlaceholder { } }
