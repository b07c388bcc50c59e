/*
 * Uses FluentValidation to check a ProductJournalCommon, and requires only that Name is not null.
 */
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.JournalCommons.Models;
using FluentValidation;

namespace Belnolio.Figurator.Libs.Sdk.Features.Journal.Stock.Validators;
public class ProductJournalCommonValidator : AbstractValidator<ProductJournalCommon>
{
    public ProductJournalCommonValidator()
    {
        RuleFor(x => x.Name).NotNull();
    }
}
