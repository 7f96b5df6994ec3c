/*
 * Pairs one financial transaction with optional notes; FinancialDftMapper converts it to and from
 * DftFinancial.
 */
using System.Collections.Generic;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Dft;

public class FinancialDft
{
    public FinancialTransaction FinancialTransaction { get; }
    public List<NotesAndComments>? NotesAndCommentsForTransaction { get; init; }

    public FinancialDft(FinancialTransaction financialTransaction)
    {
        FinancialTransaction = financialTransaction;
    }
}
