-- advAboUsu: the days of the month (idiacobro) of each set of payment days (iddiascobro is diascobro.id); id is the identity.
CREATE TABLE [dbo].[linediascobro] (
    [id] int IDENTITY(1,1) NOT NULL,
    [iddiascobro] int NULL,
    [idiacobro] int NULL,
    CONSTRAINT [PK_linediascobro] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
