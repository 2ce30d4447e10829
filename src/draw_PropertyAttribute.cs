/*
 * Two property attributes that each just keep the Type given where they are used, in BaseType.
 */
using System;
using UnityEngine;

public class draw_voi : PropertyAttribute {

	public draw_voi(Type baseType) {
		BaseType = baseType;
	
	}

	public Type BaseType { get; private set; }
}

public class draw_var:PropertyAttribute{
	
	 public draw_var(Type baseType) {
		BaseType = baseType;
	
	}

	public Type BaseType { get; private set; }
}
