-- advAboUsu: each case's running balances of its forecast ledgers (previexp, previexp1-3) and of the client ledgers tied to it (previcli, previcli1-3), one row per case.
CREATE TABLE [dbo].[expedienresumen] (
    [inumexp] int NOT NULL,
    [iyear] int NOT NULL,
    [totsalPrevias] decimal(18, 4) NULL,
    [totsalPrevias1] decimal(18, 4) NULL,
    [totsalPrevias2] decimal(18, 4) NULL,
    [totsalPrevias3] decimal(18, 4) NULL,
    [totsalPreviasCli] decimal(18, 4) NULL,
    [totsalPreviasCli1] decimal(18, 4) NULL,
    [totsalPreviasCli2] decimal(18, 4) NULL,
    [totsalPreviasCli3] decimal(18, 4) NULL,
    CONSTRAINT [PK_expedienresumen] PRIMARY KEY CLUSTERED ([inumexp] ASC, [iyear] ASC)
)
GO
