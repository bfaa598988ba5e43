/*
 * Adapts a reactive message pattern's list of bindings to a two-column editable table, one row per
 * binding, with column 0 holding the variable name and column 1 the expression. Reads and writes
 * go straight to the pattern's binding list, so adding, removing or reordering rows changes the
 * pattern itself. A null pattern or a null binding list reads as an empty table.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui
{
	using Binding			= es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.Binding;
	using ReactiveMessagePattern	= es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.ReactiveMessagePattern;
	using DoubleResourceBundle	= es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle;
	using PropertiedButtonedTablePanelModel = es.quatavan.welvinia.renvilor.gui.PropertiedButtonedTablePanelModel;
	using System;
	
	
	public class ReactiveMessagePatternEditorPanelModel:PropertiedButtonedTablePanelModel
	{
		public const int VARIABLE_COLUMN = 0;
		public const int EXPRESSION_COLUMN = 1;
		
		protected internal ReactiveMessagePattern messagePattern;
		
		public ReactiveMessagePatternEditorPanelModel(ReactiveMessagePattern messagePattern)
			: this(messagePattern, java.util.Locale.getDefault())
		{
		}
		
		public virtual ReactiveMessagePattern getMessagePattern()
		{
			return messagePattern;
		}
		
		/// <summary>
		/// English or a null locale uses the default bundle. Any other locale is cut to its
		/// language, so es_ES looks up es. If that bundle is missing, it prints the language and
		/// stack trace and falls back to the default bundle.
		/// </summary>
		public ReactiveMessagePatternEditorPanelModel(ReactiveMessagePattern messagePattern, java.util.Locale locale)
		{
			if (locale == null || "en".Equals(locale.getLanguage()))
			{
				properties.setGrandParent(new DoubleResourceBundle(typeof(PropertiedButtonedTablePanelModel)));
			}
			else
			{
				try
				{
					locale = new java.util.Locale(locale.getLanguage());
					properties.setLocale(locale);
					properties.setGrandParent(new DoubleResourceBundle(typeof(PropertiedButtonedTablePanelModel), locale));
				}
				catch (java.util.MissingResourceException e)
				{
					java.lang.System.err.println("The language '" + locale.getLanguage() + "' isn't available.");
					e.printStackTrace();
					properties.setGrandParent(new DoubleResourceBundle(typeof(PropertiedButtonedTablePanelModel)));
				}
			}
			this.messagePattern = messagePattern;
		}
		
		/// <summary>
		/// Casts the list element at the row to a Binding, and returns null when the pattern or its
		/// list is missing.
		/// </summary>
		protected internal virtual Binding getBinding(int row)
		{
			if (messagePattern != null && messagePattern.getBindings() != null)
			{
				return (Binding) messagePattern.getBindings().get(row);
			}
			return null;
		}
		
		public override int getRowCount()
		{
			if (messagePattern != null && messagePattern.getBindings() != null)
			{
				return messagePattern.getBindings().size();
			}
			return 0;
		}
		
		public override bool isCellEditable(int row, int column)
		{
			checkCell(row, column);
			return true;
		}

        public override  System.Object getCellValue(int row, int column)
        {
			checkCell(row, column);
			Binding binding = getBinding(row);
			switch (column)
			{
			    case VARIABLE_COLUMN: 
				    return binding.getVarName();
			
			    case EXPRESSION_COLUMN: 
				    return binding.getExpression();
			}
			return null;
        }
		
        /// <summary>
        /// Values are cast to String, so the table must hand back text; any other column leaves the
        /// binding unchanged.
        /// </summary>
        public override void  setCellValue(System.Object value, int row, int column)
		{
			checkCell(row, column);
			Binding binding = getBinding(row);
			switch (column)
			{
			    case VARIABLE_COLUMN: 
				    binding.setVarName((System.String) value);
				    break;
			
			    case EXPRESSION_COLUMN: 
				    binding.setExpression((System.String) value);
				    break;
			}
		}
		
		/// <summary>
		/// Creates the list on first use and appends a binding with an empty name and expression;
		/// with no pattern, nothing is added.
		/// </summary>
		public override void  addRow()
		{
			if (messagePattern != null)
			{
				if (messagePattern.getBindings() == null)
				{
					messagePattern.setBindings(new java.util.ArrayList(1));
				}
			messagePattern.getBindings().add(new Binding("" , "" ) );
			}
		}
		
		public override void  removeRow(int row)
		{
			checkRow(row);
			if (messagePattern != null && messagePattern.getBindings() != null)
			{
				messagePattern.getBindings().remove(row);
			}
		}
		
		/// <summary>
		/// The element is removed before it is reinserted, so targetRow indexes the shortened list:
		/// with [a, b, c], moving 0 to 2 gives [b, c, a] and moving 2 to 0 gives [c, a, b].
		/// </summary>
		public override void  moveRow(int sourceRow, int targetRow)
		{
			checkRow(sourceRow);
			checkRow(targetRow);
			if (messagePattern != null && messagePattern.getBindings() != null)
			{
                java.util.List bindings = messagePattern.getBindings();
				object aux = bindings.remove(sourceRow);
				bindings.add( targetRow, aux);
			}
		}
	}
}
