/*
 * Answers two status-config requests from the realm list: a description built from an object's
 * information, attribute list and object list, and an attribute listing for a batch of named
 * objects. One RealmManager, created with this manager, loads the file once and serves every call.
 */
using System;

namespace Abacus.Obrefen.Brilanix.StatusConfig
{
	/*************************************************************************
	//
	//  Class: StatusConfigManger
	//
	*************************************************************************/
	/// <summary>
	//  Summary description for StatusConfigManger.
	/// </summary>
	public class StatusConfigManger
	{
		private RealmManager realmManager;
		public StatusConfigManger()
		{
			realmManager = new RealmManager();
		}
		
		public GetDescriptionResponse getDescirption(GetDescirption getDescription)
		{
			ObjectInformation objectInfomation = new ObjectInformation(realmManager.getObjectInformation(getDescription.Name));
			AttributeList attributeList = new AttributeList(realmManager.getAttributeList(getDescription.Name));
			ObjectList objectList = new ObjectList(realmManager.getObjectList(getDescription.Name));

			return new GetDescriptionResponse(objectInfomation, attributeList, objectList);
		}

		public GetAttributeResponse getAttribute(GetAttribute getAttribute)
		{
			// Inside this namespace Object names the status-config wrapper class, not
			// System.Object.
			System.Collections.Generic.List<Object> objectList = new System.Collections.Generic.List<Object>();

			String[] names = getAttribute.Names;
			String[] identifies = getAttribute.Identifiers;
			// Names and Identifiers are paired by index and must each hold at least Count entries.
			// Results keep request order.
			for(int i = 0; i < getAttribute.Count; i++)
			{
				objectList.Add(new Object(realmManager.getObject(names[i], identifies[i])));
			}
			return new GetAttributeResponse(objectList.ToArray());
		}
	}
}
