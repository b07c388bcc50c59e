/*
 * Declares a class that has no members and no rules.
 */
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.ProductTransferJournals.Models;

namespace Belnolio.Figurator.Libs.Sdk.Features.Journal.Stock.Validators;
public class ProductTransferJournalValidator
{
}
