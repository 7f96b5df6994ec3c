namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models;

/// <summary>
/// FN: the surname is required and fixed at construction.
/// </summary>
public class FamilyName
{
    public string Surname { get; }
    public string OwnSurnamePrefix { get; init; }
    public string OwnSurname { get; init; }
    public string SurnamePrefixFromPartnerSpouse { get; init; }
    public string SurnameFromPartnerSpouse { get; init; }

    public FamilyName(string surname) => Surname = surname;
}
