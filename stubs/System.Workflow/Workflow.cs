/*
 * Stand-in for Windows Workflow Foundation 3 (System.Workflow.*), whose assemblies are empty under
 * Mono and which no package serves. It holds only what UserRequestXML, its designer file and a host
 * call: activities with dependency-property values, a sequence that runs its children in order, a
 * code activity that raises ExecuteCode, and a runtime that creates an activity type with named
 * property values and runs it on the calling thread. An exception from a handler ends the run and
 * is thrown to the host from Start. No designer, validation, persistence or scheduling.
 */
using System;
using System.Collections.Generic;

namespace System.Workflow.ComponentModel
{
	public sealed class DependencyProperty
	{
		internal Type PropertyType;

		public static DependencyProperty Register( string name, Type propertyType, Type ownerType )
		{
			DependencyProperty property = new DependencyProperty();
			property.PropertyType = propertyType;
			return property;
		}
	}

	public class Activity
	{
		private Dictionary<DependencyProperty, object> values = new Dictionary<DependencyProperty, object>();

		public string Name { get; set; }

		// An unset property reads as its type's default: null, or false for a bool.
		public object GetValue( DependencyProperty property )
		{
			object value;
			if( values.TryGetValue( property, out value ) )
				return value;
			return property.PropertyType.IsValueType ? Activator.CreateInstance( property.PropertyType ) : null;
		}

		public void SetValue( DependencyProperty property, object value )
		{
			values[property] = value;
		}

		internal virtual void Execute()
		{
		}
	}

	public class CompositeActivity : Activity
	{
		private List<Activity> activities = new List<Activity>();

		public IList<Activity> Activities
		{
			get { return activities; }
		}

		protected bool CanModifyActivities { get; set; }
	}
}

namespace System.Workflow.ComponentModel.Compiler
{
	public enum ValidationOption
	{
		Optional,
		Required
	}

	[AttributeUsage( AttributeTargets.Property )]
	public sealed class ValidationOptionAttribute : Attribute
	{
		public ValidationOptionAttribute( ValidationOption validationOption )
		{
		}
	}
}

namespace System.Workflow.ComponentModel.Serialization
{
	// Only so that the namespace exists for the activity's using directive.
	internal static class Namespace
	{
	}
}

namespace System.Workflow.Activities
{
	using System.Workflow.ComponentModel;

	public class SequenceActivity : CompositeActivity
	{
		internal override void Execute()
		{
			foreach( Activity activity in Activities )
				activity.Execute();
		}
	}

	public sealed class CodeActivity : Activity
	{
		public event EventHandler ExecuteCode;

		internal override void Execute()
		{
			if( ExecuteCode != null )
				ExecuteCode( this, EventArgs.Empty );
		}
	}
}

namespace System.Workflow.Runtime
{
	using System.Workflow.ComponentModel;

	public class WorkflowRuntime
	{
		// Creates the workflow type and sets each named value on its public property of that name.
		public WorkflowInstance CreateWorkflow( Type workflowType, Dictionary<string, object> namedArgumentValues )
		{
			Activity workflow = (Activity)Activator.CreateInstance( workflowType );
			foreach( KeyValuePair<string, object> pair in namedArgumentValues )
				workflowType.GetProperty( pair.Key ).SetValue( workflow, pair.Value, null );
			return new WorkflowInstance( workflow );
		}
	}

	public sealed class WorkflowInstance
	{
		private Activity workflow;

		internal WorkflowInstance( Activity workflow )
		{
			this.workflow = workflow;
		}

		public void Start()
		{
			workflow.Execute();
		}
	}
}
