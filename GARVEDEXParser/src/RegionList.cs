/*
 * Maps each of 102 string keys from kh.kl calls to a group value, filled in the constructor in a
 * fixed order. The keys include every entry of CountryList plus others such as dF and df. The
 * values come from only eight calls: cs, DB, de, dg, di, do, dd and dE. Because Dictionary.Add
 * rejects repeats, construction throws ArgumentException if any two key calls return equal
 * strings.
 */
using System.Collections.Generic;

namespace GARVEDEX.Parser
{
	public class RegionList
	{
        /// <summary>
        /// Public and mutable. Looking up a string not added here makes the indexer throw
        /// KeyNotFoundException, while TryGetValue returns false.
        /// </summary>
        public Dictionary<string, string> countryRegion; 
        
		#region Constants
		const string AsiaPacific = "Asia Pacific";
		const string Europe = "Europe";
		const string NorthAmerica = "North America";
		const string SouthAmerica = "South America";
		const string Africa = "Africa";
		#endregion Constants        
        
        /// <summary>
        /// The order of the Add calls does not affect lookups, only enumeration order, which for an
        /// add-only Dictionary follows insertion.
        /// </summary>
        public RegionList()
		{        
            countryRegion = new Dictionary<string, string>();
            countryRegion.Add(kh.kl.cs(), kh.kl.cs());
            countryRegion.Add(kh.kl.Da(), kh.kl.de());
            countryRegion.Add(kh.kl.DB(), kh.kl.DB());
            // Example: looking up kh.kl.Da() gives kh.kl.de(), and kh.kl.dF() gives kh.kl.DB(),
            // the same value the DB key maps to in the entry above. dF itself is absent from
            // CountryList.
            countryRegion.Add(kh.kl.dF(), kh.kl.DB());
            countryRegion.Add(kh.kl.Db(), kh.kl.de());
            countryRegion.Add(kh.kl.df(), kh.kl.de());
            countryRegion.Add(kh.kl.dG(), kh.kl.dg());
            countryRegion.Add(kh.kl.dH(), kh.kl.dg());
			countryRegion.Add(kh.kl.DC(), kh.kl.DB());
			countryRegion.Add(kh.kl.DD(), kh.kl.DB());
			countryRegion.Add(kh.kl.dh(), kh.kl.DB());
			countryRegion.Add(kh.kl.dI(), kh.kl.di());
			countryRegion.Add(kh.kl.Dc(), kh.kl.dg());
			countryRegion.Add(kh.kl.dJ(), kh.kl.dg());
			countryRegion.Add(kh.kl.Dd(), kh.kl.DB());
			countryRegion.Add(kh.kl.DE(), kh.kl.de());
			countryRegion.Add(kh.kl.dj(), kh.kl.dg());
			countryRegion.Add(kh.kl.dK(), kh.kl.DB());
			countryRegion.Add(kh.kl.dk(), kh.kl.DB());
			countryRegion.Add(kh.kl.dL(), kh.kl.dg());
			countryRegion.Add(kh.kl.dl(), kh.kl.de());
			countryRegion.Add(kh.kl.De(), kh.kl.DB());
			countryRegion.Add(kh.kl.dM(), kh.kl.di());
			countryRegion.Add(kh.kl.DF(), kh.kl.DB());
			countryRegion.Add(kh.kl.dm(), kh.kl.de());
			countryRegion.Add(kh.kl.dN(), kh.kl.di());
			countryRegion.Add(kh.kl.dn(), kh.kl.di());
			countryRegion.Add(kh.kl.dO(), kh.kl.dg());
			countryRegion.Add(kh.kl.Df(), kh.kl.dg());
			// do is a C# keyword, so the @ prefix is needed to call a method of that name; only
			// the DG and db keys map to it.
			countryRegion.Add(kh.kl.DG(), kh.kl.@do());
			countryRegion.Add(kh.kl.Dg(), kh.kl.dg());
			countryRegion.Add(kh.kl.DH(), kh.kl.de());
			countryRegion.Add(kh.kl.dP(), kh.kl.dg());
			countryRegion.Add(kh.kl.dp(), kh.kl.dg());
			countryRegion.Add(kh.kl.dQ(), kh.kl.dg());
			countryRegion.Add(kh.kl.Dh(), kh.kl.DB());
			countryRegion.Add(kh.kl.DI(), kh.kl.DB());
			countryRegion.Add(kh.kl.Di(), kh.kl.DB());
			countryRegion.Add(kh.kl.DJ(), kh.kl.DB());
			countryRegion.Add(kh.kl.dq(), kh.kl.dg());
			countryRegion.Add(kh.kl.dR(), kh.kl.dg());
			countryRegion.Add(kh.kl.dr(), kh.kl.di());
			countryRegion.Add(kh.kl.dS(), kh.kl.DB());
			countryRegion.Add(kh.kl.Dj(), kh.kl.di());
			countryRegion.Add(kh.kl.DK(), kh.kl.DB());
			countryRegion.Add(kh.kl.Dk(), kh.kl.DB());
			countryRegion.Add(kh.kl.DL(), kh.kl.DB());
			countryRegion.Add(kh.kl.Dl(), kh.kl.DB());
			countryRegion.Add(kh.kl.ds(), kh.kl.di());
			countryRegion.Add(kh.kl.DM(), kh.kl.DB());
			countryRegion.Add(kh.kl.Dm(), kh.kl.DB());
			countryRegion.Add(kh.kl.DN(), kh.kl.de());
			countryRegion.Add(kh.kl.Dn(), kh.kl.DB());
			countryRegion.Add(kh.kl.DO(), kh.kl.de());
			countryRegion.Add(kh.kl.Do(), kh.kl.DB());
			countryRegion.Add(kh.kl.DP(), kh.kl.DB());
			countryRegion.Add(kh.kl.Dp(), kh.kl.de());
			countryRegion.Add(kh.kl.DQ(), kh.kl.DB());
			countryRegion.Add(kh.kl.Dq(), kh.kl.DB());
			countryRegion.Add(kh.kl.DR(), kh.kl.de());
			countryRegion.Add(kh.kl.dT(), kh.kl.de());
			countryRegion.Add(kh.kl.dt(), kh.kl.de());
			countryRegion.Add(kh.kl.dU(), kh.kl.de());
			countryRegion.Add(kh.kl.Dr(), kh.kl.DB());
			countryRegion.Add(kh.kl.DS(), kh.kl.DB());
			countryRegion.Add(kh.kl.Ds(), kh.kl.DB());
			countryRegion.Add(kh.kl.du(), kh.kl.di());
			countryRegion.Add(kh.kl.DT(), kh.kl.di());
			countryRegion.Add(kh.kl.dV(), kh.kl.di());
			countryRegion.Add(kh.kl.dv(), kh.kl.dg());
			countryRegion.Add(kh.kl.Dt(), kh.kl.DB());
			countryRegion.Add(kh.kl.DU(), kh.kl.DB());
			countryRegion.Add(kh.kl.dW(), kh.kl.DB());
			countryRegion.Add(kh.kl.Du(), kh.kl.di());
			countryRegion.Add(kh.kl.dw(), kh.kl.di());
			countryRegion.Add(kh.kl.DV(), kh.kl.DB());
			countryRegion.Add(kh.kl.Dv(), kh.kl.DB());
			countryRegion.Add(kh.kl.DW(), kh.kl.de());
			countryRegion.Add(kh.kl.dX(), kh.kl.dg());
			countryRegion.Add(kh.kl.dx(), kh.kl.dg());
			countryRegion.Add(kh.kl.Dw(), kh.kl.DB());
			countryRegion.Add(kh.kl.DX(), kh.kl.DB());
			countryRegion.Add(kh.kl.dY(), kh.kl.de());
			countryRegion.Add(kh.kl.dy(), kh.kl.de());
			countryRegion.Add(kh.kl.Dx(), kh.kl.DB());
			countryRegion.Add(kh.kl.DY(), kh.kl.DB());
			countryRegion.Add(kh.kl.dZ(), kh.kl.di());
			countryRegion.Add(kh.kl.Dy(), kh.kl.DB());
			countryRegion.Add(kh.kl.DZ(), kh.kl.de());
			countryRegion.Add(kh.kl.dz(), kh.kl.DB());
			countryRegion.Add(kh.kl.Dz(), kh.kl.de());
			countryRegion.Add(kh.kl.EA(), kh.kl.de());
			countryRegion.Add(kh.kl.dA(), kh.kl.DB());
			countryRegion.Add(kh.kl.da(), kh.kl.de());
			countryRegion.Add(kh.kl.dB(), kh.kl.DB());
			countryRegion.Add(kh.kl.db(), kh.kl.@do());
			countryRegion.Add(kh.kl.dC(), kh.kl.dg());
			countryRegion.Add(kh.kl.dc(), kh.kl.DB());
			countryRegion.Add(kh.kl.dD(), kh.kl.di());
			countryRegion.Add(kh.kl.Ea(), kh.kl.di());
			// dd and dE, the last two entries, map to themselves like cs and DB, so looking any of
			// these four up returns the key unchanged.
			countryRegion.Add(kh.kl.dd(), kh.kl.dd());
			countryRegion.Add(kh.kl.dE(), kh.kl.dE());
		}    
	}
}
