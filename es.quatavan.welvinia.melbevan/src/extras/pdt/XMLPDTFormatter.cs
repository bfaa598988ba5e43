/*
 * Loads and saves a PrometheusProject through JacobUtil. The string load turns the path into a URL
 * by trying it as a URL, then as a class-loader resource, then as a file path. It passes that URL
 * to the URL overload, which returns null on any exception. save writes to the file's absolute
 * path and returns false instead of throwing.
 */
namespace es.quatavan.welvinia.melbevan.extras.pdt
{
	using System;
	using JacobUtil = au.edu.rmit.cs.prometheus.util.JacobUtil;
	using PrometheusProject = au.edu.rmit.cs.prometheus.datamodel.jacob.PrometheusProject;
	
	
	/// <summary> Represent a PDT as a XMLFile
	/// 
	/// </summary>
	public class XMLPDTFormatter
	{
		
		/// <summary>Load xml file to estructure
		/// 
		/// </summary>
		public virtual System.Object load(System.String path)
		{
			if (path == null)
				return null;
			
			// A string with a URL scheme loads directly. A MalformedURLException falls through to
			// the resource and file lookups.
			try 
			{
				return load(new java.net.URL(path));
			}
			catch (java.net.MalformedURLException)
			{}
			
			// A classpath resource takes precedence over a file on disk with the same relative
			// path.
			java.net.URL url = ikvm.runtime.Util.getClassFromObject(this).getClassLoader().getResource(path);
			
			if (url == null)
			{
				try 
				{
					// A relative path resolves against the working directory.
					return load(new java.io.File(path).toURI().toURL());
				}
				catch (java.net.MalformedURLException)
				{
					return null;
				}
			}
			else
			{
				return load(url);
			}
		}
		
		/// <summary>Save a project in a  XML specified file
		/// 
		/// </summary>
		/// <param name="project">type PrometheusProject
		/// </param>            
		public virtual bool save(System.String path, System.Object project)
		{
			PrometheusProject jacobPdt = (PrometheusProject) project;
			try
			{
				java.io.File pdtFile = new java.io.File(path);
				if (jacobPdt != null)
					au.edu.rmit.cs.prometheus.util.JacobUtil.save(jacobPdt, null, null, pdtFile.getAbsolutePath(), true);
				else
					au.edu.rmit.cs.prometheus.util.JacobUtil.save(jacobPdt, null, null, pdtFile.getAbsolutePath(), true);
				return true;
			}
			catch (System.Exception)
			{
				return false;
			}
		}
		
		public virtual System.Object load(java.net.URL url)
		{
			try
			{
				// An exception from loading or from the cast, such as a result that is not a
				// project, yields null.
				PrometheusProject pdt = (PrometheusProject) JacobUtil.load(url);
				return pdt;
			}
			catch (Exception)
			{
				return null;
			}
		}
	}
}
