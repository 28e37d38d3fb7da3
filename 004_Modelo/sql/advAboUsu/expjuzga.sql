-- advAboUsu: the courts of each case file, one line each (numexp, iyear, linea), with its procedure, matter number, stage and whether it is the principal one.
CREATE TABLE [dbo].[expjuzga] (
    [numexp] int NOT NULL,
    [iyear] int NOT NULL,
    [linea] int NOT NULL,
    [codjuzga] int NULL,
    [codTipoProcedimiento] int NULL,
    [numasunto] nvarchar(255) NULL,
    [faseproc] nvarchar(255) NULL,
    [principal] bit NOT NULL,
    CONSTRAINT [PK_expjuzga] PRIMARY KEY CLUSTERED ([numexp] ASC, [iyear] ASC, [linea] ASC)
)
GO
