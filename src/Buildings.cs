/*
 * A named building with a power value; sorting puts buildings in ascending order of power, with
 * null first.
 */
using System;

public class Buildings:IComparable<Buildings> {
	
	public string name = "Building Name";
	public int power = 0;
	
	public Buildings(string newName) {
		name = newName;
	}
	
	public int CompareTo(Buildings other) {
		if (other == null)
			return 1;
		
		return this.power - other.power;
	}
	
}
