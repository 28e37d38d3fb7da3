-- advAboUsu: the instalments (inumplazo) of each payment plan (idplazos): days from the invoice and share; id is the identity.
CREATE TABLE [dbo].[lineplazosc] (
    [fimporte] decimal(18, 4) NULL,
    [fporimporte] decimal(18, 4) NULL,
    [id] int IDENTITY(1,1) NOT NULL,
    [idiasffact] int NULL,
    [idplazos] int NULL,
    [inumplazo] int NULL,
    CONSTRAINT [PK_lineplazosc] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
