/*
 * Works out which .NET types a configuration statement's settings and template references should
 * deserialize into, then passes each reference to InformationReferenceLoader.LoadReferedObject and
 * stores the result back on the statement. The types come from the runtime business dictionary.
 * The settings type comes from the named format of the statement's business entity, and the
 * template type comes from the entity itself. If the dictionary is null or a lookup fails, the
 * type stays null and loading still goes ahead, so the reference loader decides the outcome.
 */
using System;
using System.Data.OleDb;
using System.Xml.Serialization;

using alrorio.business.dictionaries;
using draretra.data.configuration;
using draretra.data.entities;
using draretra.system.tracking;
using draretra.system.script;


namespace alrorio.data
{
	public static class InformationConfigurationLoader
	{
		#region Methods

		/// <summary>
		/// Fills SettingsDefinitionObject. A statement with no settings reference is returned
		/// untouched, so any object already on it is kept.
		/// </summary>
		public static void LoadSettingsObject(TaskLog aTaskLog, InformationConfigurationStatement aInformationConfigurationStatement, RuntimeDynamicBusinessDictionary aRuntimeDynamicBusinessDictionary, ScriptInterpreter aScriptInterpreter = null, alrorio.database.DbConnectionManager aDbConnectionManager = null, draretra.data.database.DbDataField aDbDataIdField = null, draretra.data.database.DbDataField aDbDataValueField = null)
		{
			if (aInformationConfigurationStatement == null || aInformationConfigurationStatement.SettingsDefinitionReference == null)
			{
				return;
			}

			// Stays null unless the entity, the format and the class name all resolve.
			// Type.GetType also returns null for a name it cannot find, and nothing is logged in
			// that case.
			Type l_SettingsType = null;

			if (aRuntimeDynamicBusinessDictionary != null)
			{
				var l_InformationBusinessEntity = aRuntimeDynamicBusinessDictionary.GetBusinessEntityWithId(aInformationConfigurationStatement.InformationBusinessEntityId);

				if (l_InformationBusinessEntity != null)
				{
					var l_SettingsBusinessEntityFormat = l_InformationBusinessEntity.GetFormatWithName(aInformationConfigurationStatement.InformationFormatId);
					
					if (l_SettingsBusinessEntityFormat != null)
					{
						l_SettingsType = Type.GetType(l_SettingsBusinessEntityFormat.SettingsClassName);
					}
					else
					{
						// A missing format is logged as an error but does not stop the method, and
						// the load below still runs with a null type. A missing entity is handled
						// the same way.
						aTaskLog.AddTaskError("Unable to find format with name \"" + aInformationConfigurationStatement.InformationFormatId + "\".", TaskResult.TaskResultCriticality.Error, "", "Unable to find format with name \"" + aInformationConfigurationStatement.InformationFormatId + "\".", "LoadSettingsObject.aRuntimeDynamicBusinessDictionary");
					}
				}
				else
				{
					aTaskLog.AddTaskError("Unable to find business entity with id \"" + aInformationConfigurationStatement.InformationBusinessEntityId + "\".", TaskResult.TaskResultCriticality.Error, "", "Unable to find business entity with id \"" + aInformationConfigurationStatement.InformationBusinessEntityId + "\".", "LoadSettingsObject.aRuntimeDynamicBusinessDictionary");
				}
			}

			// A null result casts to null. If the deserialized object is not a SettingsDefinition,
			// the cast throws InvalidCastException here, outside the loader's own catch.
			aInformationConfigurationStatement.SettingsDefinitionObject = (draretra.data.settings.SettingsDefinition)InformationReferenceLoader.LoadReferedObject(aInformationConfigurationStatement.SettingsDefinitionReference, l_SettingsType, aTaskLog, aScriptInterpreter, aDbConnectionManager, aDbDataIdField, aDbDataValueField);
		}


		/// <summary>
		/// Template counterpart of LoadSettingsObject. The type comes from the entity's
		/// TemplateClassName without looking at any format, and a missing entity is not logged.
		/// </summary>
		public static void LoadTemplateObject(TaskLog aTaskLog, InformationConfigurationStatement aInformationConfigurationStatement, RuntimeDynamicBusinessDictionary aRuntimeDynamicBusinessDictionary, ScriptInterpreter aScriptInterpreter = null, alrorio.database.DbConnectionManager aDbConnectionManager = null, draretra.data.database.DbDataField aDbDataIdField = null, draretra.data.database.DbDataField aDbDataValueField = null)
		{
			if (aInformationConfigurationStatement == null || aInformationConfigurationStatement.TemplateDefinitionReference == null)
			{
				return;
			}

			Type l_FormattingTemplateType = null;
			if (aRuntimeDynamicBusinessDictionary != null)
			{
				var l_InformationBusinessEntity = aRuntimeDynamicBusinessDictionary.GetBusinessEntityWithId(aInformationConfigurationStatement.InformationBusinessEntityId);
				if (l_InformationBusinessEntity != null)
				{
					l_FormattingTemplateType = Type.GetType(l_InformationBusinessEntity.TemplateClassName);
				}
			}

			aInformationConfigurationStatement.TemplateDefinitionObject = (draretra.data.templates.TemplateDefinition)InformationReferenceLoader.LoadReferedObject(aInformationConfigurationStatement.TemplateDefinitionReference, l_FormattingTemplateType, aTaskLog, aScriptInterpreter, aDbConnectionManager, aDbDataIdField, aDbDataValueField);
		}
		#endregion
	}
}
